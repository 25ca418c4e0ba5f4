/*
 * Shows the chosen character's name and job from localization keys and slides the panel in by
 * rewinding and replaying its position tween. Progress_Reset rewinds the tween and disables it, so
 * the panel stays at its start.
 */
using UnityEngine;

namespace DownHillMasters
{
    public class CharacterDescription : MonoBehaviour
    {
        [SerializeField] LocalizeLabel nameLabel = null;
        [SerializeField] LocalizeLabel jobLabel = null;
        [SerializeField] LocalizeLabel ageLabel = null;
        [SerializeField] LocalizeLabel descriptionLabel = null;
        [SerializeField] TweenPosition tweenPosition = null;

        public void Init_CharacterDescription(int namKey,int job, string age, string description)
        {
            nameLabel.TextKey = namKey;
         
            jobLabel.TextKey = job;

            // Rewinding before PlayForward makes the slide replay from the start on every pick,
            // even if the tween is still running.
            tweenPosition.ResetToBeginning();
            tweenPosition.PlayForward();
        }

        public void Progress_Reset()
        {
            tweenPosition.ResetToBeginning();
            tweenPosition.enabled = false;
        }


    }
}
