using System.IO;
using Host;
using UnityEngine;
using Xunit;

namespace Tests
{
    /// <summary>J6: the home scene's labels, menus and the turns of the house between its rooms.</summary>
    public class HomeTests
    {
        /// <summary>Steve's player comes from the select scene into the home; the popups open on the first visit of
        /// the day (attendance, then the month's package) are closed with the back key. Returns the log of the
        /// engine's errors.</summary>
        internal static StringWriter EnterHome()
        {
            return TestRun.EnterHome();
        }

        private static void Back()
        {
            Input.Press(KeyCode.Escape);
            GameHost.Wait(0.1f);
        }

        /// <summary>The start's swipe command, from one x to another.</summary>
        private static void Swipe(int fromX, int toX)
        {
            var output = new StringWriter();
            GameHost.Execute($"swipe {fromX} 300 {toX} 300", output);
            Assert.Equal("", output.ToString());
        }

        private static bool MenuShown(string room)
        {
            return GameObject.Find("Menu_Steve_" + room).GetComponent<TweenPosition>().IsPlayState();
        }

        private static float HouseAngle()
        {
            return GameObject.Find("HomeBase").transform.localEulerAngles.y;
        }

        /// <summary>The avatar's start point is set to the room's facing half a second into the house's turn, and the
        /// rest of the turn carries it on by some degrees.</summary>
        private static void FacesRoom(float angle)
        {
            Assert.InRange(GameObject.Find("Pos_Default").transform.eulerAngles.y, angle, angle + 10f);
        }

        [Fact]
        public void Home_TurnsBetweenRoomsAndLeaves()
        {
            StringWriter log = EnterHome();
            CharacterDB db = ItemDB.Get_CharacterDB();
            Assert.Equal(db.Get_FinalGold().ToString(), GameObject.Find("goldLabel").GetComponent<UILabel>().text);
            Assert.Equal(db.Get_FinalCash().ToString(), GameObject.Find("cashLabel").GetComponent<UILabel>().text);
            Assert.StartsWith(db.Get_FinalAP() + "/", GameObject.Find("actionLabel").GetComponent<UILabel>().text);
            Assert.NotNull(GameObject.Find("Menu_Steve_Street").transform.Find("STREET_RACE"));
            Assert.True(MenuShown("Street"));

            GameHost.Call("HomeScene", "Progress_EventStart", "PSKEY_R1");
            GameHost.Wait(2f);
            Assert.Equal(HOME_ROOM.OFFICE_ROOM, HomeScene.Instance.Get_Room());
            Assert.Equal(90f, HouseAngle(), 3);
            FacesRoom(160f);
            Assert.True(MenuShown("Office"));
            Assert.False(MenuShown("Street"));
            Swipe(500, 300);
            GameHost.Wait(2f);
            Assert.Equal(HOME_ROOM.GYM_ROOM, HomeScene.Instance.Get_Room());
            Assert.Equal(180f, HouseAngle(), 3);
            FacesRoom(115f);
            Assert.True(MenuShown("Gym"));
            GameHost.Call("HomeScene", "Progress_EventStart", "PSKEY_R1");
            GameHost.Wait(2f);
            Assert.Equal(HOME_ROOM.HOME_ROOM, HomeScene.Instance.Get_Room());
            Assert.Equal(0f, HouseAngle(), 3);
            Assert.True(MenuShown("Home"));
            Swipe(300, 500);
            GameHost.Wait(2f);
            Assert.Equal(HOME_ROOM.GYM_ROOM, HomeScene.Instance.Get_Room());

            File.Delete(Path.Combine(Application.persistentDataPath, "UserData.sav"));
            GameHost.Call("HomeScene", "Button_CharacterSelect");
            GameHost.Wait(3f);
            Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, "UserData.sav")));
            Assert.Equal(new[] { "SelectScene" }, EngineLoop.OpenScenes);
            Assert.DoesNotContain("Exception", log.ToString());
        }

        /// <summary>The back key closes the open popup (the exit popup too); with none open it goes to select.</summary>
        [Fact]
        public void BackKey_ClosesPopupThenLeaves()
        {
            EnterHome();
            GameObject exit = GameObject.Find("HomeScene").transform.Find("ExitPopup").gameObject;
            exit.SetActive(true);
            Back();
            Assert.False(exit.activeSelf);
            Assert.Equal(new[] { "HomeScene" }, EngineLoop.OpenScenes);
            Back();
            GameHost.Wait(3f);
            Assert.Equal(new[] { "SelectScene" }, EngineLoop.OpenScenes);
        }

        /// <summary>No turn while the house turns or the avatar walks, nor a swipe while a popup is open.</summary>
        [Fact]
        public void Turn_WaitsForTheHouseAndPopups()
        {
            EnterHome();
            GameHost.Call("HomeScene", "Progress_EventStart", "PSKEY_R1");
            GameHost.Wait(0.2f);
            GameHost.Call("HomeScene", "Progress_EventStart", "PSKEY_R1");
            GameHost.Wait(2f);
            Assert.Equal(HOME_ROOM.OFFICE_ROOM, HomeScene.Instance.Get_Room());

            GameHost.Call("HomeScene", "Button_MonthEvent");
            Swipe(500, 300);
            GameHost.Wait(2f);
            Assert.Equal(HOME_ROOM.OFFICE_ROOM, HomeScene.Instance.Get_Room());
            Assert.True(HomeScene.Instance.Check_PopupIsActive());
        }
    }
}
