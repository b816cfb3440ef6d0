// Stand-in for Spine's runtime (Spine.Unity.SkeletonAnimation): keeps the animation name and its
// speed that Enemy sets; nothing is animated or drawn.
using UnityEngine;

namespace Spine.Unity
{
    public class SkeletonAnimation : MonoBehaviour
    {
        public float timeScale = 1f;
        public string AnimationName;
    }
}
