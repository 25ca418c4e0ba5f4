using UnityEngine;

namespace Host
{
    public static partial class Scenes
    {
        /// <summary>
        /// The title scene: TitleScene with its loading bar, the loading label and its alpha tween
        /// (played by the scene once loading is done), a full-screen button to continue, and the
        /// exit panel with its question and two buttons, hidden.
        /// </summary>
        [Scene("TitleScene")]
        private static void BuildTitle()
        {
            var title = Make<TitleScene>("TitleScene");
            Make<UITexture>("Texture_Background", title.transform);
            Make<UIButton>("Button_Touch", title.transform).onClick.Add(new EventDelegate(title.Button_LoadNextScene));

            title.exitObj = Make("exitObj", title.transform, false);
            Make<UILabel>("Label_GameExit", title.exitObj.transform).text = "Quit the game?";
            Make<UIButton>("Button_GameExit", title.exitObj.transform).onClick.Add(new EventDelegate(title.Button_GameExit));
            Make<UIButton>("Button_GameExitCancle", title.exitObj.transform).onClick.Add(new EventDelegate(title.Button_GameExitCancle));

            Fill(title);
            var blink = title.GetComponentInChildren<UILabel>().gameObject.AddComponent<TweenAlpha>();
            blink.from = 0.2f;
            blink.enabled = false;
        }
    }
}
