/// <summary>
/// An active object with nothing beyond the base's initialised flag.
/// </summary>
public class ActiveObject_Donate : ActiveObject_Base
{
}
