/*
 * Runs the home-screen tutorial from a numeric step key: Init_HomeTutorial shows the tutorial
 * object mapped to that key and, a frame later, locks out the character-select button and the
 * googleButtons objects. Keys 3 to 5 first spin the home to a matching room, and the step object
 * appears only after the spin. Refresh_HomeTutorial repeats setup with the key stored in ItemDB.
 * Progress_TutorialFinish undoes the lockout, hides every tutorial object, releases ScreenLock and
 * asks HomeScene to show the attendance popup.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Tutorial
{
    public class TutorialHomeManager : MonoBehaviour
    {
        int tutoVersionKey;
        [SerializeField] GameObject[] tutorials;
        [Header("캐릭터 선택 뒤로가기 버튼")]
        [SerializeField] UIButton characterSelectButton;
        [SerializeField] [Header("튜토리얼 비활성화 할 구글 버튼")]
        GameObject[] googleButtons;
        /// <summary>
        /// 현재 얼마만큼 홈화면 튜토리얼 진행했는지 처음 진행 시 초기화
        /// </summary>
        public void Init_HomeTutorial(int tKey)
        {
            tutoVersionKey = tKey;

            SoundMgr.Instance.myAudio.PlayOneShot(SoundMgr.Instance.popupSound);

            gameObject.SetActive(true);
            // Keys 3, 4 and 5 need a room change, so their step object is shown by the coroutine
            // after the spin instead of right away.
            if (tutoVersionKey >= 3 && tutoVersionKey < 6)
            {
                StartCoroutine(Progress_RotationTuto(Get_TutoHomeRoom(tutoVersionKey), Get_ActiveTutoIndex(tutoVersionKey)));
            }
            else
            {
                // Keys 0 to 2, and any key above 10, map to index 0 and show the first tutorial
                // object.
                tutorials[Get_ActiveTutoIndex(tutoVersionKey)].SetActive(true);
            }
            StartCoroutine(Init_Home());
        }
        public void Refresh_HomeTutorial()
        {
            Init_HomeTutorial(ItemDB.Get_TutorialVersionKey());
        }

        /// <summary>
        /// Only keys 3 to 5 reach this from Init_HomeTutorial; OFFICE_ROOM is also the fallback for
        /// any other key.
        /// </summary>
        private HOME_ROOM Get_TutoHomeRoom(int tutoVersion)
        {
            switch(tutoVersion)
            {
               case 3:
                    return HOME_ROOM.OFFICE_ROOM;
               case 4:
                    return HOME_ROOM.GYM_ROOM;
               case 5:
                    return HOME_ROOM.HOME_ROOM;
            }
            return HOME_ROOM.OFFICE_ROOM;
        }
        /// <summary>
        /// Maps a step key to an index into tutorials, e.g. key 4 gives tutorials[6] and key 10
        /// gives tutorials[18], so the array needs at least 19 entries.
        /// </summary>
        private int Get_ActiveTutoIndex(int tutoVersion)
        {
            switch(tutoVersion)
            {
                case 3:
                    return 3;
                case 4:
                    return 6;
                case 5:
                    return 9;
                case 6:
                    // Each opening activates the popup and grants 20 of the cash resource; closing
                    // only hides it.
                    return 12;
                case 7:
                    return 14;
                case 8:
                    return 16;
                case 9:
                    return 17;
                case 10:
                    return 18;
            }
            return 0;
        }
        /// <summary>
        /// 방 바뀌면서 튜토리얼 표시 딜레이 처리 코루틴 함수
        /// </summary>
        /// <param name="room"></param>
        /// <param name="tutoIndex"></param>
        /// <returns></returns>
        private IEnumerator Progress_RotationTuto(HOME_ROOM room, int tutoIndex)
        {
            // For key 3 the step object appears about 2.3 seconds after Init_HomeTutorial: 0.8 s
            // here plus the 1.5 s spin wait.
            yield return new WaitForSeconds(0.8f);

            // ScreenLock stays off while the home spins and is set again just before the step
            // object appears.
            HomeScene.Instance.ScreenLock = false;
            HomeScene.Instance.Progress_SpinningHome(room);
            yield return new WaitForSeconds(1.5f);

            HomeScene.Instance.ScreenLock = true;
            tutorials[tutoIndex].SetActive(true);
        }
        private IEnumerator Init_Home()
        {
            // The street-button disable and the tutorial lockout run one frame after activation,
            // not in the same call.
            yield return null;
            HomeScene.Instance.Progress_HomeTutoStreetButtonDisable();
            Init_TutoButton();
        }
        private void Init_TutoButton()
        {
            // Turning off the collider and the UIButton and darkening the sprite to 0.3 grey are
            // all undone in Progress_TutorialFinish.
            characterSelectButton.GetComponent<BoxCollider>().enabled = false;
            characterSelectButton.enabled = false;
            characterSelectButton.GetComponent<UISprite>().color = new Color(0.3f, 0.3f, 0.3f);
            for(int i = 0; i <  googleButtons.Length; i++)
            {
                googleButtons[i].SetActive(false);
            }
        }
        /// <summary>
        /// 홈화면 튜토리얼 종료시 활성화된 튜토리얼 오브젝트들 모두 비활성화
        /// </summary>
        public void Progress_TutorialFinish()
        {
            // Every tutorial object is hidden because Init_HomeTutorial never hides a previously
            // shown step, so repeated refreshes can leave several active.
            for(int i = 0; i < tutorials.Length; i++)
            {
                tutorials[i].SetActive(false);
            }
            HomeScene.Instance.Progress_HomeTutoStreetButtonActive();
            HomeScene.Instance.Progress_QuestPanelActiveTutoFinished();
            HomeScene.Instance.ScreenLock = false;

            for(int i = 0; i <  googleButtons.Length; i++)
            {
                googleButtons[i].SetActive(true);
            }
            characterSelectButton.GetComponent<BoxCollider>().enabled = true;
            characterSelectButton.enabled = true;
            characterSelectButton.GetComponent<UISprite>().color = Color.white;

            gameObject.SetActive(false);

            // 출석부 팝업 나타내기
            HomeScene.Instance.Progress_TutorialFinishAttendence();
        }
    }
}
