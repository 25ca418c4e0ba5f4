/// <summary>
/// Item grades; NONE (0) gets no enchant bonus.
/// </summary>
public enum ITEM_GRADE
{
    NONE = 0,
    D,
    C,
    B,
    A,
    S,
    SS,
}
