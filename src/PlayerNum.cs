/// <summary>
/// Race player slot, 1-based (value - 1 indexes the per-player lists).
/// </summary>
public enum PlayerNum
{
    Player_Num_None = 0,
    Player_Num1 = 1,
    Player_Num2 = 2,
    Player_Num3 = 3,
    Player_Num4 = 4,
}
