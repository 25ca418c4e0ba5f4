/// <summary>
/// Names of the home character's start-position GameObjects.
/// </summary>
public enum KEY_POSITION_LIST
{
    [KeyValue("Pos_Default")] KEY_POS_DEFAULT,
    [KeyValue("Pos_Street_Start")] KEY_POS_STREET_START,
    [KeyValue("Pos_Home_Start")] KEY_POS_HOME_START,
    [KeyValue("Pos_Office_Start")] KEY_POS_OFFICE_START,
    [KeyValue("Pos_Gym_Start")] KEY_POS_GYM_START,
}
