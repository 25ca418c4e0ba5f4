/*
 * An animator state behaviour that plays a character's walking sound while the animator is in this
 * state and stops it on exit. It picks the character by comparing the animator object's name with
 * each character key value. The character component found on enter is kept in a field, and on exit
 * the sound is stopped through that cached component rather than a fresh lookup.
 */
using UnityEngine;

public class HomeMoveState : StateMachineBehaviour
{
    private SteveCharacter steveCharacter;
    private MarieCharacter marieCharacter;
    private DevitoCharacter devitoCharacter;

    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        // 스티브 캐릭터 걸을 때 걷는 소리
        if (animator.name == KeyEnum.GetKeyValue(KEY_CHARACTER_LIST.KEY_CHARACTER_STEVE))
        {
            steveCharacter = animator.GetComponent<SteveCharacter>();
            // If the named object has no such component, the field is set to null and nothing
            // plays. The matching branch in OnStateExit then returns early too.
            if (steveCharacter == null)
            {
                return;
            }

            steveCharacter.walkingAudio.Play();
        }
        // 데비또 캐릭터 걸을 때 걷는 소리
        else if (animator.name == KeyEnum.GetKeyValue(KEY_CHARACTER_LIST.KEY_CHARACTER_DEVITO))
        {
            devitoCharacter = animator.GetComponent<DevitoCharacter>();
            if (devitoCharacter == null)
            {
                return;
            }

            devitoCharacter.walkingAudio.Play();
        }
        // 마리 캐릭터 걸을 때 걷는 소리
        else if (animator.name == KeyEnum.GetKeyValue(KEY_CHARACTER_LIST.KEY_CHARACTER_MARIE))
        {
            marieCharacter = animator.GetComponent<MarieCharacter>();
            if (marieCharacter == null)
            {
                return;
            }

            marieCharacter.walkingAudio.Play();
        }
    }

    public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        // 스티브 캐릭터가 걷는 소리 종료
        if (animator.name == KeyEnum.GetKeyValue(KEY_CHARACTER_LIST.KEY_CHARACTER_STEVE))
        {
            if (steveCharacter == null)
            {
                return;
            }

            // This line is reached only if an earlier enter for the same name cached the
            // component.
            steveCharacter.walkingAudio.Stop();
        }
        // 데비또 캐릭터가 걷는 소리 종료
        else if (animator.name == KeyEnum.GetKeyValue(KEY_CHARACTER_LIST.KEY_CHARACTER_DEVITO))
        {
            if (devitoCharacter == null)
            {
                return;
            }

            devitoCharacter.walkingAudio.Stop();
        }
        // 마리 캐릭터가 걷는 소리 종료
        else if (animator.name == KeyEnum.GetKeyValue(KEY_CHARACTER_LIST.KEY_CHARACTER_MARIE))
        {
            if (marieCharacter == null)
            {
                return;
            }

            marieCharacter.walkingAudio.Stop();
        }
    }
}
