/// <summary>
/// Resources paths. The home setups are instantiated as "&lt;name&gt;(Clone)", which is what
/// KEY_CHARACTER_LIST's KeyValues hold; KEY_HOME_MATERIALS is a folder prefix.
/// </summary>
public enum KEY_OBJECT_LIST
{
    [KeyValue("Prefabs/UI/HomeMenuBT")] KEY_UI_HOMEMENU_BT,
    [KeyValue("Prefabs/UI/TaskBT")] KEY_UI_TASK_BT,
    [KeyValue("Prefabs/Home/Steve")] KEY_HOME_STEVE_SETUP,
    [KeyValue("Prefabs/Home/Devito")] KEY_HOME_DEVITO_SETUP,
    [KeyValue("Prefabs/Home/Marie")] KEY_HOME_MARIE_SETUP,
    [KeyValue("FBXModels/AllModel/Materials/")] KEY_HOME_MATERIALS,
}
