/// <summary>
/// GameObject names in the home scene, found with GameObject.Find / Transform.Find.
/// </summary>
public enum KEY_LIST
{
    /// <summary>
    /// Each KeyValue must equal the scene object's name exactly, since a lookup by name finds
    /// nothing otherwise; HomeMenuGroop keeps its spelling in both places.
    /// </summary>
    [KeyValue("HomeBase")] KEY_HOME_BASE,
    [KeyValue("HomeMenuGroop")] KEY_HOME_MENU_GROOP,

    /// <summary>
    /// Twelve menu names, one for each of Steve, Devito and Marie in each of the four rooms, all
    /// following Menu_&lt;character&gt;_&lt;room&gt;.
    /// </summary>
    [KeyValue("Menu_Steve_Street")] KEY_MENU_STEVE_STREET,
    [KeyValue("Menu_Steve_Home")] KEY_MENU_STEVE_HOME,
    [KeyValue("Menu_Steve_Office")] KEY_MENU_STEVE_OFFICE,
    [KeyValue("Menu_Steve_Gym")] KEY_MENU_STEVE_GYM,
    [KeyValue("Menu_Devito_Street")] KEY_MENU_DEVITO_STREET,
    [KeyValue("Menu_Devito_Home")] KEY_MENU_DEVITO_HOME,
    [KeyValue("Menu_Devito_Office")] KEY_MENU_DEVITO_OFFICE,
    [KeyValue("Menu_Devito_Gym")] KEY_MENU_DEVITO_GYM,
    [KeyValue("Menu_Marie_Street")] KEY_MENU_MARIE_STREET,
    [KeyValue("Menu_Marie_Home")] KEY_MENU_MARIE_HOME,
    [KeyValue("Menu_Marie_Office")] KEY_MENU_MARIE_OFFICE,
    [KeyValue("Menu_Marie_Gym")] KEY_MENU_MARIE_GYM,

    /// <summary>
    /// One door and one title per room.
    /// </summary>
    [KeyValue("Home_doorT")] KEY_HOME_DOOR,
    [KeyValue("Street_doorT")] KEY_STREET_DOOR,
    [KeyValue("Office_doorT")] KEY_OFFICE_DOOR,
    [KeyValue("Gym_doorT")] KEY_GYM_DOOR,

    [KeyValue("Home_Title")] KEY_HOME_TITLE,
    [KeyValue("Street_Title")] KEY_STREET_TITLE,
    [KeyValue("Office_Title")] KEY_OFFICE_TITLE,
    [KeyValue("Gym_Title")] KEY_GYM_TITLE,

    [KeyValue("Street_Car")] KEY_STREET_CAR,
    /// <summary>
    /// A separate car object from Street_Car; both names must exist in the scene to be found.
    /// </summary>
    [KeyValue("Lee_Street_Car")] KEY_LEE_STREET_CAR,
    [KeyValue("Street_Dog")] KEY_STREET_DOG,
}
