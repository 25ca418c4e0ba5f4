/*
 * Holds up to five random boxes and tracks the one box being opened. A box starts opening only
 * when no opened box is still held and the box itself allows it. Removing any box clears the
 * opened slot and records a box-open statistic. Check_CanUnlock also drops the reference to an
 * opened box that is no longer in the list.
 */
using System.Collections.Generic;
[System.Serializable]
public class RandomBoxContainer
{
    RandomBox openBox = null;

    List<RandomBox> randomBoxes = new List<RandomBox>();

    public RandomBoxContainer()
    {

    }

    public bool Process_ObtainBox(RandomBox box)
    {
        if (randomBoxes.Count < 5)
        {
            randomBoxes.Add(box);
            return true;
        }

        return false;
    }

    public bool Process_OpeningBox(RandomBox box)
    {
        // An opened box that has already left the list no longer blocks a new opening.
        if (openBox != null)
        {
            for (int i = 0; i < randomBoxes.Count; i++)
            {
                if (randomBoxes[i] == openBox)
                {
                    return false;
                }
            }
        }

        if (box.Check_CanOpen())
        {
            box.Progress_StartRandomBoxOpen();

            openBox = box;

            return true;
        }        
        return false;
    }

    public bool Check_CanUnlock()
    {
        if (openBox != null)
        {
            bool stillHeld = false;
            for (int i = 0; i < randomBoxes.Count; i++)
            {
                if (randomBoxes[i] == openBox)
                {
                    stillHeld = true;
                }
            }

            if (stillHeld == false)
            {                
                openBox = null;
            }
        }

        return openBox == null;
    }

    public bool Check_DismantlingFinish()
    {
        // With no box opening, this reports false rather than finished.
        if (openBox == null)
        {
            return false;
        }

        return openBox.Check_OpenFinish();
    }

    public bool Check_OpenFinishBoxExist()
    {
        for (int i = 0; i < randomBoxes.Count; i++)
        {
            bool check = randomBoxes[i].Check_OpenFinish();
            if (check == true)
            {
                return check;
            }
        }

        return false;
    }

    public bool Check_BoxIsOpenBox(RandomBox checkBox)
    {
        return openBox == checkBox;
    }

    public bool Check_CanObtainBox()
    {
        return randomBoxes.Count < 5;
    }

    public int Get_BoxAmount()
    {
        return randomBoxes.Count;
    }

    public int Get_BoxIndex(RandomBox box)
    {
        return randomBoxes.IndexOf(box);
    }

    public RandomBox Get_RandomBox(int index)
    {
        if (index >= randomBoxes.Count)
        {
            return null;
        }

        return randomBoxes[index];
    }

    public void Progress_RemoveBox(RandomBox box)
    {
        // openBox is cleared whichever box is removed; the statistic added is chosen by casting
        // the box ID to TYPE_KEY and calling Get_BoxOpen.
        openBox = null;
        randomBoxes.Remove(box);
        ItemDB.Get_CharacterDB().Add_StatisticsValue(((TYPE_KEY)box.Get_BoxID()).Get_BoxOpen(), 1);
    }

    public string Get_BoxSlotString()
    {
        // Shows how full the slots are against the fixed capacity, for example "3 / 5".
        return string.Format("{0} / 5", randomBoxes.Count);
    }

}
