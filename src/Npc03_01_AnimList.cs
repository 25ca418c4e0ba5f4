/// <summary>
/// NPC03 animations; the KeyValue is the Animator state played.
/// </summary>
public enum Npc03_01_AnimList
{
    [KeyValue("Idle")] IDLE,
    [KeyValue("Cheer")] CHEER,
}
