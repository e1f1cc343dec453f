/*
 * Keeps a per-role list of charge receipts in PlayerPrefs under a key that includes keyName, so
 * several payment channels can hold separate lists. Entries are joined with '@' into one string,
 * which is parsed and rewritten in full on each add or remove and saved at once.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;

public class ChargeReceiptStorage
{
    private string keyName;

    public ChargeReceiptStorage(string keyName)
    {
        this.keyName = keyName;
    }

    string GetReceiptTableKey()
    {
        // For example, keyName "googleplay" and roleKey 7 give "dickeygoogleplay7"; RoleDataCenter
        // must already hold the role.
        return "dickey" + keyName + RoleDataCenter.roleInfoData.roleInfoBean.roleKey.ToString();
    }

    /// <summary>
    /// Puts '@' after each entry, so ["a", "b"] becomes "a@b@"; an empty list yields string.Empty,
    /// which reads back as no entries.
    /// </summary>
    public string GetListValue(List<string> list)
    {
        if (null == list || list.Count == 0)
        {
            return string.Empty;
        }

        StringBuilder sbd = new StringBuilder();
        foreach (string item in list)
        {
            sbd.Append(item);
            sbd.Append("@");
        }
        return sbd.ToString();
    }

    /// <summary>
    /// Drops empty pieces, so "a" and "a@b@" parse as one and two entries; an entry that itself
    /// contains '@' would come back split.
    /// </summary>
    public List<string> GetListFormValue(string valuedic)
    {
        string[] listArray = valuedic.Split('@');

        List<string> listStr = new List<string>();

        foreach (string item in listArray)
        {
            if (!string.IsNullOrEmpty(item))
            {
                listStr.Add(item);
            }
        }

        return listStr;
    }

    public void AddReceiptToLocal(string receiptValue)
    {
        string key = GetReceiptTableKey();
        string dicValue = PlayerPrefs.GetString(key, string.Empty);

        // The first entry is written without a separator, which GetListFormValue still reads as
        // one entry.
        if (string.IsNullOrEmpty(dicValue))
        {
            PlayerPrefs.SetString(key, receiptValue);
            Debug.Log(" AddReceiptToLocal dicValue " + receiptValue);
            PlayerPrefs.Save();
        }
        else
        {
            List<string> list = GetListFormValue(dicValue);

            list.Add(receiptValue);

            string dicValueUpdate = GetListValue(list);

            PlayerPrefs.SetString(key, dicValueUpdate);
            Debug.Log(" AddReceiptToLocal dicValue " + dicValueUpdate);
            PlayerPrefs.Save();
        }
    }

    public void RemoveReceiptToLocal(string receiptData)
    {
        string key = GetReceiptTableKey();
        string dicValue = PlayerPrefs.GetString(key, string.Empty);
        Debug.Log(" RemoveReceiptToLocal " + dicValue);
        if (string.IsNullOrEmpty(dicValue))
        {
            return;
        }

        List<string> list = GetListFormValue(dicValue);

        // Loops backward so RemoveAt keeps the remaining indexes valid; every entry ending with
        // receiptData is removed, duplicates included.
        for (int i = list.Count - 1; i >= 0; i--)
        {
            if (list[i].EndsWith(receiptData))
            {
                list.RemoveAt(i);
            }
        }
        string dicValueUpdate = GetListValue(list);

        Debug.Log(" RemoveReceiptToLocal after " + dicValueUpdate);
        PlayerPrefs.SetString(key, dicValueUpdate);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Returns null for a negative index, an empty store, or an index past the end.
    /// </summary>
    public string GetReceiptFormLocal(int index = 0)
    {
        if (index < 0)
        {
            return null;
        }

        string key = GetReceiptTableKey();
        string dicValue = PlayerPrefs.GetString(key, string.Empty);
        Debug.Log(" GetReceiptFormLocal " + dicValue);
        if (string.IsNullOrEmpty(dicValue))
        {
            return null;
        }

        List<string> list = GetListFormValue(dicValue);

        if (list.Count > index)
        {
            Debug.Log(" GetReceiptFormLocal after" + list[index]);
            return list[index];
        }

        return null;
    }

    /// <summary>
    /// Returns 0 when nothing is stored, otherwise the count of non-empty entries.
    /// </summary>
    public int GetReceiptCount()
    {
        string key = GetReceiptTableKey();
        string dicValue = PlayerPrefs.GetString(key, string.Empty);
        Debug.Log(" GetReceiptFormLocal " + dicValue);
        if (string.IsNullOrEmpty(dicValue))
        {
            return 0;
        }

        List<string> list = GetListFormValue(dicValue);

        return list.Count;
    }
}
