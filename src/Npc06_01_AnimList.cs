/// <summary>
/// NPC06 animations; the KeyValue is the Animator state played.
/// </summary>
public enum Npc06_01_AnimList
{
    [KeyValue("Idle")] IDLE,
    [KeyValue("Cheer")] CHEER,
}
