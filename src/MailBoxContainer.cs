/*
 * Stores received mail; isDirty is set by each Add and cleared when the list is fetched, so it
 * marks mail not yet viewed.
 */
using System.Collections.Generic;

[System.Serializable]
public class MailBoxContainer
{
    bool isDirty;

    List<MailData> mail = new List<MailData>();

    public MailBoxContainer()
    {

    }

    public bool Check_IsDirty()
    {
        return isDirty;
    }

    public void Add(MailData addMail)
    {
        mail.Add(addMail);
        isDirty = true;
    }

    public List<MailData> Get_MailList()
    {
        if (mail == null)
        {
            return new List<MailData>();
        }
        isDirty = false;
        // Returns the stored list itself, so changes made by callers alter the mailbox.
        return mail;
    }

    public void RemoveMail(MailData removeData)
    {
        mail.Remove(removeData);
    }
}
