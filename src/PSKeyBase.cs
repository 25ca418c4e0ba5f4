/// <summary>
/// Marks a popup that takes PS4 pad keys (PopupBase). No member is called through it.
/// </summary>
public interface PSKeyBase
{
}
