/*
 * Forwards a public call, such as an animation clip event, to the assigned popup's
 * Progress_ShowRewardPopup.
 */
using UnityEngine;

namespace AnimationEvent
{
    public class ShowBoxContents : MonoBehaviour
    {
        [SerializeField] private RandomBoxPopup randomBoxPopup;

        public void AniClipEvent_ShowContents()
        {
            randomBoxPopup.Progress_ShowRewardPopup();
        }
    }
}
