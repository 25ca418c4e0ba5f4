namespace Host
{
    public static partial class Scenes
    {
        /// <summary>The first scene: IntroScene with its logo and its permission popup, both hidden.</summary>
        [Scene("IntroScene")]
        private static void BuildIntro()
        {
            var intro = Make<IntroScene>("IntroScene");
            intro.THEM_CI = Make("THEM_CI", intro.transform, false);
            intro.PermissionPopup = Make("PermissionPopup", intro.transform, false);
        }
    }
}
