/// <summary>
/// NPC01 animations; the KeyValue is the Animator state played.
/// </summary>
public enum Npc01_01_AnimList
{
    [KeyValue("Idle")] IDLE,
    [KeyValue("Cheer")] CHEER,
}
