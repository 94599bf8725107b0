using UnityEngine;

namespace device
{
    /// <summary>
    /// Swaps the rod's clips for those made for a fish type.
    /// </summary>
    public class ClipChange
    {
        public const string CONTROLLER_PATH = "ClipChange/";

        /// <summary>
        /// The fish type's controller is an engine asset at Resources "ClipChange/&lt;type&gt;";
        /// without one the rod keeps its clips.
        /// </summary>
        public static void ChangeClip(Animator animator, FishType fishType)
        {
            RuntimeAnimatorController controller = Resources.Load(CONTROLLER_PATH + (int)fishType, typeof(RuntimeAnimatorController)) as RuntimeAnimatorController;
            if (controller != null)
            {
                animator.runtimeAnimatorController = controller;
            }
        }
    }
}
