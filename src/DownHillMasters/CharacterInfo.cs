/*
 * Drives one character button on the selection screen: whether it is greyed and clickable, its
 * level badge, its new icon and a countdown to when the next character can be taken. Start loads
 * the item database and caches the user data, then Init_CharacterInfo picks the button's look from
 * what the user owns. Each frame, while this character is not owned, the countdown text is
 * refreshed and the button becomes selectable once the user data says a character can be gained.
 * CharacterSelect and SelectOtherCharacter change the button's state from outside through the
 * public Init_, Progress_ and Check_ methods.
 */
using UnityEngine;

namespace DownHillMasters
{
    public class CharacterInfo : MonoBehaviour
    {
        /// <summary>
        /// Which character this button stands for; each instance sets it in the inspector, and
        /// every ownership check uses it.
        /// </summary>
        [SerializeField] KEY_CHARACTER_LIST character = KEY_CHARACTER_LIST.KEY_CHARACTER_STEVE;

        private UserData userData = null;
        private CharacterDB characterDB = null;

        [SerializeField] UISprite[] disableColorSprite;
        /// <summary>
        /// Mid-grey tint for the portrait sprites while the button can't be picked; Color.white
        /// restores them.
        /// </summary>
        private Color disableColor = new Color(0.5f, 0.5f, 0.5f);

        [SerializeField] GameObject newInfo = null; 
        [SerializeField] GameObject levelPanel = null; 
        [SerializeField] UILabel levelLabel = null;

        // 다음 캐릭터 선택 가능 시간을 위한 아~주 잠깐 넣는 코드
        [Header("다음 캐릭터를 얻을 수 있는 남은 시간")]
        [SerializeField] UILabel countDownLabel = null;

        [SerializeField] GameObject selectArrow = null;

        // Use this for initialization
        void Start()
        {
            // The database is fetched and loaded before userData is read, because userData comes
            // from ItemDB.
            ItemDB.Get_Instance();
            ItemDB.Set_Load();

            userData = ItemDB.userData;

            Init_CharacterInfo();
        }

        // Update is called once per frame
        void Update()
        {
            // 다음 캐릭터 선택 가능 시간을 위한 아~주 잠깐 넣는 코드
            if(userData.Check_HaveCharacter(character) == false)
            {
                // This block runs every frame while the character is not owned, so
                // Init_CanCharacterSelect is applied again on each frame that
                // Check_CanGetCharacter stays true.
                countDownLabel.text = ItemDB.Get_UserData().Get_LeftNextCharacterSelectTime();

                if(userData.Check_CanGetCharacter())
                {
                  
                    Init_CanCharacterSelect();
                }
            }
            // 다음 캐릭터 선택 가능 시간을 위한 아~주 잠깐 넣는 코드 끝
        }

        public void Progress_SelectCharacter()
        {
            // A tap counts only for an owned character or while a new one may be gained, and only
            // if the collider is on, which the Init_ methods switch. It then sets the toggle and
            // fires the button's click as if it had been tapped.
            if (userData.Check_HaveCharacter(character) || userData.Check_CanGetCharacter())
            {
                if (GetComponent<BoxCollider>().enabled)
                {
                    SoundMgr.Instance.PlayOneShot(SoundMgr.Instance.clickSound);
                    GetComponent<UIToggle>().Set(true,true);
                    GetComponent<UIButton>().CallClick();
                }
            }
        }

        // Function Area
        /// <summary>
        /// cache character database
        /// </summary>
        private void Init_CharacterInfo()
        {
            // With no owned character at all, the button shows level 01 and keeps its collider.
            // Otherwise an owned character shows its stored level and new icon, and an unowned one
            // is greyed and disabled.
            if (ItemDB.Check_UserHaveCharacter() == false)
            {
                Init_NoneHaveCharacter();
            }
            else if (ItemDB.Check_UserHaveCharacter())
            {
                if(userData.Check_HaveCharacter(character))
                {
                    characterDB = ItemDB.Get_CharacterDB(character);        
                    Init_Level(characterDB.Get_Level().ToString());
                    // The new icon shows exactly when the character's Check_BoxOpenFinish returns
                    // true.
                    Init_NewIcon(characterDB.Check_BoxOpenFinish());
                }
                else
                {
                    Init_CantSelectCharacter();
                }
            }

        }

        private void Init_NoneHaveCharacter()
        {
            Init_NewIcon(false);
            // Get_LevelString(1) pads the level to "01", so the label reads LV.01.
            Init_Level(Get_LevelString(1));
        }

        public void Init_CantSelectCharacter()
        {
            Init_NewIcon(false);
            // The string "-1" is the signal Init_Level uses to hide the level panel.
            Init_Level("-1");
            // With the collider off, Progress_SelectCharacter ignores taps on this button.
            GetComponent<BoxCollider>().enabled = false;
            Progress_PortraitSetting(false);

            countDownLabel.gameObject.SetActive(true); // 다음 캐릭터 선택 가능 시간을 위한 아~주 잠깐 넣는 코드
        }

        public void Init_AlreadtOwnCharacterSelect()
        {
            Init_Level("-1");
            // Unlike Init_CantSelectCharacter, this leaves the new icon as it is and hides the
            // countdown.
            GetComponent<BoxCollider>().enabled = false;
            Progress_PortraitSetting(false);

            // 다음 캐릭터 선택 가능 시간을 위한 아~주 잠깐 넣는 코드
            countDownLabel.gameObject.SetActive(false);
        }

        public bool Check_HaveCharacter()
        {
            return userData.Check_HaveCharacter(character);
        }

        #region ToggleProcess
        public void Progress_ToggleSelect()
        {
            GetComponent<UIToggle>().value = true;
        }

        public void Progress_ToggleDeSelect()
        {
            GetComponent<UIToggle>().value = false;
            // The value is cleared and Set(false, false) is also called, so the toggle ends up
            // off.
            GetComponent<UIToggle>().Set(false, false);

            Init_NewIcon(false);
        }
        #endregion

        #region Init Player Info
        public void Init_CanCharacterSelect()
        {
            Init_NewIcon(false);
            Init_Level("-1");
            // The collider is re-enabled and the portrait untinted, so Progress_SelectCharacter
            // accepts taps again.
            GetComponent<BoxCollider>().enabled = true;
            Progress_PortraitSetting(true);

            // 다음 캐릭터 선택 가능 시간을 위한 아~주 잠깐 넣는 코드
            countDownLabel.gameObject.SetActive(false);
        }

        private void Init_NewIcon(bool active)
        {
            newInfo.SetActive(active);
        }

        private void Init_Level(string level)
        {
            // Only "-1" turns levelPanel off; any other value leaves the panel as it was. The
            // label text is written in both cases.
            if (level == "-1")
            {
                levelPanel.SetActive(false);
            }
            levelLabel.text = string.Format("LV.{0}", level);
        }

        private void Progress_PortraitSetting(bool active)
        {
            // Every sprite in disableColorSprite gets the same tint: grey when inactive, white
            // when active.
            if (active == false)
            {
                for (int i = 0; i < disableColorSprite.Length; i++)
                {
                    disableColorSprite[i].color = disableColor;
                }
            }
            else
            {
                for (int i = 0; i < disableColorSprite.Length; i++)
                {
                    disableColorSprite[i].color = Color.white;
                }
            }
        }
        #endregion
        #region getter
        private string Get_LevelString(int level)
        {
            // Pads one-digit levels with a leading zero: 1 gives "01", while 12 stays "12".
            return (level.ToString().Length == 1) ? "0" + (level.ToString()) : level.ToString();
        }

        public void Progress_SelectArrowActive()
        {
            // Shows the arrow; no code in this class hides it again.
            selectArrow.SetActive(true);
        }

        #endregion
    }
}
