namespace Host
{
    public static partial class Scenes
    {
        /// <summary>The first scene: IntroScene with its logo and its permission popup, both hidden.</summary>
        private static void BuildIntro()
        {
            var intro = Make<IntroScene>("IntroScene");
            intro.THEM_CI = Make("THEM_CI", intro.transform, false);
            intro.PermissionPopup = Make("PermissionPopup", intro.transform, false);
        }

        /// <summary>The title scene; its content comes with the title screen.</summary>
        private static void BuildTitle()
        {
            Make("TitleScene");
        }
    }
}
