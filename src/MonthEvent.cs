/*
 * A reward bundle for a monthly purchase, named by a string key. Progress_ObtainEventItem adds the
 * gems as cash, adds the gold, mails one box per boxAmount under the title localKey, and then
 * marks the purchase on the character.
 */
using UnityEngine;

public class MonthEvent
{
    public readonly string key;
    public readonly int localKey;
    public readonly int gemCount;
    public readonly int goldCount;

    public readonly int boxKey;
    public readonly int boxAmount;

    public MonthEvent(string tKey, int tLocal, int tGem, int tGold, int tBoxKey, int tBoxAmount)
    {
        key = tKey;
        localKey = tLocal;
        gemCount = tGem;
        goldCount = tGold;
        boxKey = tBoxKey;
        boxAmount = tBoxAmount;
    }

    public void Progress_ObtainEventItem()
    {
        ItemDB.Progress_ObtainMoneyType(TYPE_KEY.RESOURCE_CASH, gemCount, false);
        ItemDB.Progress_ObtainMoneyType(TYPE_KEY.RESOURCE_GOLD, goldCount, false);
        // A boxAmount of 0 or less sends no mail.
        for (int i = 0; i < boxAmount; i++)
        {
            ItemDB.Progress_ObtainMail(boxKey, localKey);
        }


        ItemDB.Get_CharacterDB().Progress_MonthPurched();
    }
}
