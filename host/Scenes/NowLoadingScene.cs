using UnityEngine;

namespace Host
{
    public static partial class Scenes
    {
        /// <summary>The loading scene before a race: loading bar, tip picture (two tip textures) and
        /// tip object; NowLoadingScene picks one and loads the race.</summary>
        [Scene("NowLoadingScene")]
        private static void BuildNowLoading()
        {
            var loading = Make<NowLoadingScene>("NowLoadingScene");
            Wire(loading, ("loadingTextuers", new Texture[] { new Texture { name = "loading_1" }, new Texture { name = "loading_2" } }));
            Fill(loading);
        }
    }
}
