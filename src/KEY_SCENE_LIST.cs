/// <summary>
/// Scenes; the KeyValue is the scene name given to SceneManager.
/// </summary>
public enum KEY_SCENE_LIST
{
    [KeyValue("TitleScene")] KEY_TITLE_SCENE,
    [KeyValue("Tutorial")] KEY_TUTORIAL_SCENE,
    [KeyValue("SelectScene")] KEY_SELECT_SCENE,
    [KeyValue("HomeScene")] KEY_HOME_SCENE,
    [KeyValue("InventoryScene")] KEY_INVENTORY_SCENE,
    [KeyValue("ShopScene")] KEY_SHOP_SCENE,
    /// <summary>
    /// Both members carry NowLoadingScene, so both load the same scene and differ only in the
    /// member the caller passes.
    /// </summary>
    [KeyValue("NowLoadingScene")] KEY_LOADING_SCENE,
    [KeyValue("NowLoadingScene")] KEY_JUST_ALLRACE_SCENE,
    /// <summary>
    /// The KeyValue must match the scene's name as spelled, WorldGrandFrixVSScene.
    /// </summary>
    [KeyValue("WorldGrandFrixVSScene")] KEY_WORLD_GRAND_PRIX_VSSCENE,
    [KeyValue("SoloPlayScene")] KEY_SOLO_PLAY_SCENE,
    [KeyValue("GhostPlayScene")] KEY_GHOST_PLAY_SCENE,
}
