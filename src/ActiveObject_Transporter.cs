/// <summary>
/// An active object with only the base's initialised flag and RPC.
/// </summary>
public class ActiveObject_Transporter : ActiveObject_Base
{
}
