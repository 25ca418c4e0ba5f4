/// <summary>
/// Layout constants of the home screen.
/// </summary>
public static class HomeDefine
{
    /// <summary>
    /// Local x of the menu button slots in a button group, in slot order. A room has six task
    /// slots, so six entries; each button is 15 wide, as the group background grows by 15 a button.
    /// </summary>
    public static float[] StreetMenuPosition = { 0f, 15f, 30f, 45f, 60f, 75f };
}
