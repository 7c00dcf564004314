/*
 * Keeps a GameObject pinned to a bone of a Spine skeleton, copying the bone's position and, if
 * enabled, its rotation and scale each frame. SetBone finds the bone, falling back to the bone
 * named root, and caches the transforms that DoUpdate reads. DoUpdate does nothing until a bone
 * has been found. Start calls Reset, which calls SetBone only when a renderer is assigned, and
 * LateUpdate drives DoUpdate in edit mode as well.
 */
using System;
using UnityEngine;

namespace Spine.Unity
{
    [ExecuteInEditMode]
    [AddComponentMenu("Spine/BoneFollowerFix")]
    public class BoneFollowerFix : MonoBehaviour
    {
        public SkeletonRenderer skeletonRenderer;
        [SpineBone("", "skeletonRenderer")]
        public String boneName;
        public float zPos;

        private Bone bone;
        Transform cachedTransform;
        Transform skeletonTransform;
        Vector3 boneInitScale;
        Vector3 selfInitScale;

        public bool isFollowRotation = true;
        public bool isFollowScale = true;

        private void Start()
        {
            Reset();
        }

        public void Reset()
        {
            if (null != skeletonRenderer)
            {
                SetBone(skeletonRenderer, boneName, isFollowRotation, isFollowScale);
            }
        }

        /// <summary>
        /// If no bone has the given name, this tries root. The flags, transforms and starting
        /// scales are stored only when a bone is found. A failed lookup still leaves bone null, so
        /// DoUpdate returns early. skeRen and its skeleton must not be null.
        /// </summary>
        public void SetBone(SkeletonRenderer skeRen, string boneName, bool isFR = true, bool isFS = true)
        {
            skeletonRenderer = skeRen;
            bone = skeRen.skeleton.FindBone(boneName);
            if (bone != null)
            {
                isFollowRotation = isFR;
                isFollowScale = isFS;

                cachedTransform = transform;
                skeletonTransform = skeRen.transform;

                boneInitScale = new Vector3(bone.WorldScaleX, bone.WorldScaleY, 1);
                selfInitScale = transform.localScale;
            }
            else
            {
                bone = skeRen.skeleton.FindBone("root");
                if (bone != null)
                {
                    isFollowRotation = isFR;
                    isFollowScale = isFS;

                    cachedTransform = transform;
                    skeletonTransform = skeRen.transform;

                    boneInitScale = new Vector3(bone.WorldScaleX, bone.WorldScaleY, 1);
                    selfInitScale = transform.localScale;
                }
                else
                    Debug.LogWarning("Can't Find Bone : " + boneName);
            }
        }

        void LateUpdate()
        {
            DoUpdate();
        }

        public void DoUpdate()
        {
            if (bone == null)
                return;

            var skeleton = skeletonRenderer.skeleton;
            // Flipping one axis mirrors the bone, so its angle is negated. With flipX true and
            // flipY false this gives -1, while flipping both axes cancels out and gives 1.
            float boneFlip = (skeleton.flipX ^ skeleton.flipY) ? -1 : 1;

            // A direct child can use bone coordinates as local values. Any other parent needs them
            // converted to world space through the skeleton's transform.
            if (cachedTransform.parent == skeletonTransform)
            {
                cachedTransform.localPosition = new Vector3(bone.worldX, bone.worldY, zPos);
                if (isFollowRotation)
                {
                    var localRotation = cachedTransform.localRotation.eulerAngles;
                    // A negative X scale on the skeleton's parent is matched by a 180° Y turn.
                    localRotation.y = (skeletonTransform.parent != null && skeletonTransform.parent.localScale.x < 0) ? 180 : 0;
                    cachedTransform.localRotation = Quaternion.Euler(localRotation.x, localRotation.y, bone.WorldRotationX * boneFlip);
                }
            }
            else
            {
                Vector3 vec = skeletonTransform.TransformPoint(new Vector3(bone.worldX, bone.worldY, bone.worldY + zPos));
                cachedTransform.position = vec;

                if (isFollowRotation)
                {
                    var localRotation = skeletonTransform.rotation.eulerAngles;
                    localRotation.y = (skeletonTransform.parent != null && skeletonTransform.parent.localScale.x < 0) ? 180 : 0;
                    // The bone angle is relative to the skeleton, so the skeleton's own Z rotation
                    // is added to it.
                    cachedTransform.rotation = Quaternion.Euler(localRotation.x, localRotation.y,
                                                                skeletonTransform.rotation.eulerAngles.z + bone.WorldRotationX * boneFlip);
                }
            }

            // Overwrites the follower's authored local scale with the bone's world scale, with Z
            // fixed at 1.
            if (isFollowScale)
                transform.localScale = new Vector3(bone.WorldScaleX, bone.WorldScaleY, 1);
        }
    }
}
