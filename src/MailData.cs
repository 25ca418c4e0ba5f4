/*
 * An immutable mail record holding an item key, an amount and a title key. The single-argument
 * constructor defaults the amount to 1 and the title key to 0. Only the item key and title key
 * have getters.
 */
using System;
using UnityEngine;

[Serializable]
public class MailData
{
    readonly int mailTitleKey;
    readonly DateTime obtainTime;
    readonly int itemKey;
    readonly int itemAmount;
    public MailData(int tItemKey)
    {
        itemKey = tItemKey;
        itemAmount = 1;
        mailTitleKey = 0;
    }
    public MailData(int tItemKey, int Amount, int tMailTitleKey)
    {
        mailTitleKey = tMailTitleKey;
        itemKey = tItemKey;
        itemAmount = Amount;
    }

    public int Get_ItemKey()
    {
        return itemKey;
    }

    public int Get_MailTitleKey()
    {
        return mailTitleKey;
    }

}
