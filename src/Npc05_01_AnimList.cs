/// <summary>
/// NPC05 animations; the KeyValue is the Animator state played.
/// </summary>
public enum Npc05_01_AnimList
{
    [KeyValue("Idle")] IDLE,
    [KeyValue("Cheer")] CHEER,
}
