/// <summary>
/// Race result; places 1 to 4 equal their number.
/// </summary>
public enum ResultRank
{
    Rank_Playing = 0,
    Rank_1ST = 1,
    Rank_2ST = 2,
    Rank_3ST = 3,
    Rank_4ST = 4,
    Rank_Retire = 5,
}
