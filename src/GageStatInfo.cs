/*
 * Draws one stat as three stacked sliders on a 0–400 scale, each adding to the ones before it:
 * character base, then base plus worn gear, then base plus gear plus bike. The running values are
 * shared fields, so they must refresh in the order base, wear, bike, as Refresh_All does. Item
 * previews swap in an item's stat and animate the signed change. The AI methods fill the same
 * fields from given numbers.
 */
using UnityEngine;

public class GageStatInfo : MonoBehaviour {
    CharacterDB charDB;
    [Header("표기할 능력치 키")]
    [SerializeField]
    CHAR_STAT statKey;
    [SerializeField]
    [Header("능력치 이름 라벨")]
    UILabel statLbel;
    [SerializeField]
    [Header("능력치를 표시할 슬라이더들")]
    UISlider characterGage;
    [SerializeField]
    UISlider wearGage;
    [SerializeField]
    UISlider bikeGage;
    [Header("임시 장착시 증가하는 능력치 표시 위치")]
    [SerializeField]
    UILabel modifierLabel;
    int characterStat;
    int wearStat;
    int bikeStat;
    public void Refresh_All()
    {
        if (charDB == null)
            charDB = ItemDB.Get_CharacterDB();

        Refresh_CharacterGage();
        Refresh_WearGage();
        Refresh_BikeGage();
    }
    void Refresh_CharacterGage()
    {
        characterStat = 0;
        // The base is the table index plus 40: an index of 60 gives 100, so the slider reads 0.25.
        characterStat += (charDB.Get_CharacterStatTableIndex (statKey) + 40 );
        characterGage.value = characterStat / 400f;
    }
    public void Refresh_WearGage()
    {
        wearStat = 0;
        wearStat += charDB.Get_WearStat (statKey);
        wearGage.value = (characterStat + wearStat) / 400f;
    }
    public void Refresh_BikeGage()
    {
        bikeStat = 0;
        bikeStat += charDB.Get_BikeStat(statKey);
        bikeGage.value = (characterStat + wearStat + bikeStat) / 400f;
    }

    /// <summary>
    /// Replaces the wear stat with the item's, then shows the difference from the previous wear.
    /// Refresh_BikeGage then reloads the bike stat from CharacterDB, so the bike bar moves with the
    /// new wear.
    /// </summary>
    public void Refresh_WearItem(ItemData item )
    {
        int preStat = wearStat;
        wearStat = 0;

        wearStat += item.Get_Stat (statKey);
        wearGage.value = (characterStat + wearStat) / 400f;
        Init_ModifierLabel (wearStat - preStat);
        Refresh_BikeGage ();
    }
    public void Refresh_BikeItem(ItemData item)
    {
        // Wear is first reloaded from CharacterDB, so an earlier wear preview is dropped before
        // the bike preview is drawn.
        Refresh_WearGage ();

        int preStat = bikeStat;
        bikeStat = 0;
        bikeStat += item.Get_Stat(statKey);
        Init_ModifierLabel (bikeStat - preStat);
        bikeGage.value = (characterStat + wearStat + bikeStat) / 400f;
    }
    void Init_ModifierLabel(int modified)
    {
        // The label is shown and its tweens restarted only for a nonzero change; a zero change
        // leaves it as it was.
        if (modified > 0 || modified < 0)
        {
            modifierLabel.gameObject.SetActive (true);

            modifierLabel.GetComponent<TweenPosition> ().ResetToBeginning ();
            modifierLabel.GetComponent<TweenAlpha> ().ResetToBeginning ();
            modifierLabel.GetComponent<TweenPosition> ().PlayForward ();
            modifierLabel.GetComponent<TweenAlpha> ().PlayForward ();
        }
        if (modified > 0)
        {

            modifierLabel.text = string.Format ("+{0}", modified);
            modifierLabel.color = new Color (0.27f, 1f, 0.46f);
        } else if (modified < 0)
        {
            modifierLabel.text = string.Format ("{0}", modified);
            modifierLabel.color = new Color (1f, 0.23f, 0.23f);
        }

    }

    /// <summary>
    /// Like the character gauge, the AI body value gets the 40 offset; the fractional part is
    /// truncated.
    /// </summary>
    public void Refresh_AIBodyStat(float stat )
    {
        characterStat = 0;
        characterStat += (int)stat + 40;
        characterGage.value = characterStat / 400f;
    }
    public void Refresh_AIWearStat(float stat)
    {
        wearStat = 0;
        wearStat += (int)stat;
        wearGage.value = (characterStat + wearStat) / 400f;
    }
    public void Refresh_AIBikeStat(float stat)
    {
        bikeStat = 0;
        bikeStat += (int)stat;
        bikeGage.value = (characterStat + wearStat + bikeStat) / 400f;
    }
    /// <summary>
    /// Removes the 40 added to the base: 100 + 20 + 10 returns 90.
    /// </summary>
    public int Get_StatTotal()
    {
        return characterStat + wearStat + bikeStat-40;
    }
    public bool Check_StatKey(CHAR_STAT checkKey)
    {
        return statKey == checkKey;
    }
    /// <summary>
    /// Splits the value evenly: 90 gives 30 to each part, so the bars sit at 70, 100 and 130 out of
    /// 400.
    /// </summary>
    public void Refresh_AIStat(float stat)
    {
        float dividStat = stat / 3;
        Refresh_AIBodyStat (dividStat);
        Refresh_AIWearStat (dividStat);
        Refresh_AIBikeStat (dividStat);
    }
}
