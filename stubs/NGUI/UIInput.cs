// Replaces NGUI's UIInput: a text field. It keeps its value, shows it on its label (or the
// default text while empty), runs onChange when the value changes and onSubmit when it is
// submitted.
using System.Collections.Generic;
using UnityEngine;

public class UIInput : MonoBehaviour
{
    /// <summary>The input whose onChange or onSubmit is running.</summary>
    public static UIInput current;

    public UILabel label;
    /// <summary>Longest value kept; 0 for no limit.</summary>
    public int characterLimit;

    public List<EventDelegate> onSubmit = new List<EventDelegate>();
    public List<EventDelegate> onChange = new List<EventDelegate>();

    [SerializeField] string mValue = "";
    string mDefaultText;
    bool mDefaultKept;

    /// <summary>The text shown while the value is empty (at first, the label's own text).</summary>
    public string defaultText
    {
        get
        {
            KeepDefault();
            return mDefaultText ?? "";
        }
        set
        {
            mDefaultText = value;
            mDefaultKept = true;
            UpdateLabel();
        }
    }

    public string value
    {
        get { return mValue; }
        set
        {
            string v = value ?? "";
            if (characterLimit > 0 && v.Length > characterLimit) v = v.Substring(0, characterLimit);
            if (v == mValue) return;
            KeepDefault();
            mValue = v;
            UpdateLabel();
            Run(onChange);
        }
    }

    /// <summary>Submits the value: runs onSubmit.</summary>
    public void Submit() { Run(onSubmit); }

    void KeepDefault()
    {
        if (mDefaultKept || label == null) return;
        mDefaultText = label.text;
        mDefaultKept = true;
    }

    void UpdateLabel()
    {
        if (label != null) label.text = string.IsNullOrEmpty(mValue) ? defaultText : mValue;
    }

    void Run(List<EventDelegate> list)
    {
        UIInput old = current;
        current = this;
        try { EventDelegate.Execute(list); }
        finally { current = old; }
    }
}
