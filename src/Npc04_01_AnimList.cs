/// <summary>
/// NPC04 animations; the KeyValue is the Animator state played.
/// </summary>
public enum Npc04_01_AnimList
{
    [KeyValue("Idle")] IDLE,
    [KeyValue("Cheer")] CHEER,
}
