// Stand-in for the spine-unity 3.x runtime: a skeleton holds bones whose world values are set
// directly (no animation here).
using System;
using System.Collections.Generic;

namespace Spine
{
    public class Bone
    {
        public readonly string name;
        public float worldX;
        public float worldY;
        public float WorldRotationX;
        public float WorldScaleX = 1f;
        public float WorldScaleY = 1f;

        public Bone(string name)
        {
            this.name = name;
        }
    }

    public class Skeleton
    {
        public readonly List<Bone> bones = new List<Bone>();
        public bool flipX;
        public bool flipY;

        public Bone FindBone(string boneName)
        {
            // A null name simply finds no bone here, whereas spine-csharp's FindBone throws
            // ArgumentNullException.
            return bones.Find(b => b.name == boneName);
        }
    }
}

namespace Spine.Unity
{
    public class SkeletonRenderer : UnityEngine.MonoBehaviour
    {
        public Skeleton skeleton = new Skeleton();
    }

    public class SpineBone : Attribute
    {
        public SpineBone(string startsWith, string dataField)
        {
        }
    }
}
