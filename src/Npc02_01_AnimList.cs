/// <summary>
/// NPC02 animations; the KeyValue is the Animator state played.
/// </summary>
public enum Npc02_01_AnimList
{
    [KeyValue("Idle")] IDLE,
    [KeyValue("Cheer")] CHEER,
}
