/// <summary>
/// Home animations: the KeyValue is the Animator trigger or state name; the member also tells
/// which action a task or prop plays.
/// </summary>
public enum KEY_ANIM_LIST
{
    [KeyValue("Default")] KEY_DFAULT,
    [KeyValue("Idle")] KEY_HOME_IDLE,
    [KeyValue("Move")] KEY_HOME_MOVE,
    [KeyValue("DoorOpen")] KEY_HOME_DOOR_OPEN,
    [KeyValue("CarStart")] KEY_STREET_CAR,
    [KeyValue("Storage")] KEY_STREET_STORAGE,
    [KeyValue("Buy")] KEY_STREET_BUY,
    [KeyValue("Idle01")] KEY_STREET_DOG_IDLE01,
    [KeyValue("Idle02")] KEY_STREET_DOG_IDLE02,
    [KeyValue("ActiveIdle001")] KEY_STREET_DOG_ACTIVE_IDLE001,
}
