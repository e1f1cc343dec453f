// Replaces NGUI's TypewriterEffect: put on a label, it reveals the label's text a few characters at
// a time over the engine's frames (charsPerSecond), then runs onFinished. Color tags ([ff0000],
// [-]) appear whole, never cut in the middle.
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(UILabel))]
public class TypewriterEffect : MonoBehaviour
{
    /// <summary>The typewriter whose onFinished is running.</summary>
    public static TypewriterEffect current;

    public int charsPerSecond = 20;
    /// <summary>How long each revealed character takes to fade in; nothing is drawn, so it only
    /// delays the end by that much.</summary>
    public float fadeInTime;
    public List<EventDelegate> onFinished = new List<EventDelegate>();

    UILabel mLabel;
    string mFullText = "";
    int mCurrentOffset;
    float mNextChar;
    float mFinishAt;
    bool mReset = true;
    bool mActive;

    /// <summary>Whether text is being revealed.</summary>
    public bool isActive { get { return mActive; } }

    UILabel label
    {
        get
        {
            if (mLabel == null) mLabel = GetComponent<UILabel>();
            return mLabel;
        }
    }

    /// <summary>Starts over with the label's text on the next frame.</summary>
    public void ResetToBeginning()
    {
        Finish(false);
        mReset = true;
        mActive = true;
    }

    /// <summary>Shows the whole text at once and runs onFinished.</summary>
    public void Finish() { Finish(true); }

    void Finish(bool notify)
    {
        if (!mActive) return;
        mActive = false;
        if (!mReset)
        {
            mCurrentOffset = mFullText.Length;
            label.text = mFullText;
        }
        if (notify) RunFinished();
    }

    void RunFinished()
    {
        TypewriterEffect old = current;
        current = this;
        try { EventDelegate.Execute(onFinished); }
        finally { current = old; }
    }

    protected virtual void OnEnable()
    {
        mReset = true;
        mActive = true;
    }

    protected virtual void Update()
    {
        if (!mActive) return;
        float now = Time.time;
        if (mReset)
        {
            mReset = false;
            mCurrentOffset = 0;
            mFullText = label.text ?? "";
            label.text = "";
            mNextChar = now;
            mFinishAt = 0f;
        }

        if (mCurrentOffset < mFullText.Length)
        {
            float delay = 1f / Mathf.Max(1, charsPerSecond);
            while (mCurrentOffset < mFullText.Length && mNextChar <= now)
            {
                mCurrentOffset = NextOffset(mFullText, mCurrentOffset);
                mNextChar += delay;
            }
            label.text = mFullText.Substring(0, mCurrentOffset);
            if (mCurrentOffset >= mFullText.Length) mFinishAt = now + fadeInTime;
            return;
        }

        if (now >= mFinishAt)
        {
            mActive = false;
            RunFinished();
        }
    }

    /// <summary>The offset after the next character, taking a whole color tag with it.</summary>
    static int NextOffset(string text, int offset)
    {
        while (offset < text.Length && text[offset] == '[')
        {
            int end = text.IndexOf(']', offset + 1);
            if (end < 0) break;
            string tag = text.Substring(offset + 1, end - offset - 1);
            if (tag != "-" && !IsColor(tag)) break;
            offset = end + 1;
        }
        return offset < text.Length ? offset + 1 : offset;
    }

    static bool IsColor(string tag)
    {
        if (tag.Length != 6 && tag.Length != 8) return false;
        foreach (char c in tag)
            if (!System.Uri.IsHexDigit(c)) return false;
        return true;
    }
}
