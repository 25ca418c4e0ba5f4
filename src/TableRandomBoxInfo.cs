/*
 * Table rows for random boxes: each row names a box, an item and a total rate, with a list of
 * weighted content entries that each give a rate, an equipment item class and a count.
 */
using System.Collections.Generic;

public class TableRandomBoxInfo
{
    public int boxID;    
    public int number;//가챠 10번하면 10 , 박스 까면 1
    public int itemID;
    public int totalRate;
    public List<RandomboxContentPercentage> percentages = new List<RandomboxContentPercentage>();

    public TableRandomBoxInfo()
    {

    }
}

public class RandomboxContentPercentage
{
    public int rate;
    public string equipItemClass;
    public int count;

    public RandomboxContentPercentage(int tRate, string tClass, int tCount)
    {
        rate = tRate;
        equipItemClass = tClass;
        count = tCount;
    }
}
