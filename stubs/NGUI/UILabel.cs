// Replaces NGUI's UILabel: a widget showing text. Text is not drawn; its printed size is worked
// out from the characters (full width for CJK, half width otherwise), so labels that resize to
// their text give callers a size to lay out with.
using System;
using System.Text;
using UnityEngine;

public class UILabel : UIWidget
{
    public enum Effect { None, Shadow, Outline, Outline8 }

    public enum Overflow { ShrinkContent, ClampContent, ResizeHeight, ResizeFreely }

    [SerializeField] string mText = "";
    [SerializeField] int mFontSize = 16;
    [SerializeField] UIFont mFont;
    [SerializeField] Effect mEffectStyle = Effect.None;
    [SerializeField] Color mEffectColor = Color.black;
    [SerializeField] Overflow mOverflow = Overflow.ShrinkContent;
    [SerializeField] int mSpacingX;
    [SerializeField] int mSpacingY;
    Vector2 mPrintedSize;
    bool mPrintedValid;

    public string text
    {
        get { return mText; }
        set
        {
            string v = value ?? "";
            if (v == mText && mPrintedValid) return;
            mText = v;
            MarkChanged();
        }
    }

    public int fontSize
    {
        get { return mFontSize; }
        set { mFontSize = Mathf.Max(0, value); MarkChanged(); }
    }

    /// <summary>The TrueType font the label is drawn with, when it has no bitmap font.</summary>
    public Font trueTypeFont { get; set; }

    public UIFont bitmapFont
    {
        get { return mFont; }
        // Setting a bitmap font here leaves trueTypeFont as it is, unlike NGUI, where setting one
        // kind of font clears the other.
        set { mFont = value; }
    }

    public Effect effectStyle
    {
        get { return mEffectStyle; }
        set { mEffectStyle = value; }
    }

    public Color effectColor
    {
        get { return mEffectColor; }
        set { mEffectColor = value; }
    }

    public Overflow overflowMethod
    {
        get { return mOverflow; }
        set { mOverflow = value; MarkChanged(); }
    }

    public int spacingX
    {
        get { return mSpacingX; }
        set { mSpacingX = value; MarkChanged(); }
    }

    public int spacingY
    {
        get { return mSpacingY; }
        set { mSpacingY = value; MarkChanged(); }
    }

    /// <summary>The size the text takes when printed.</summary>
    public Vector2 printedSize
    {
        get
        {
            if (!mPrintedValid) MarkChanged();
            return mPrintedSize;
        }
    }

    public override Vector2 localSize
    {
        get
        {
            if (!mPrintedValid) MarkChanged();
            return base.localSize;
        }
    }

    void MarkChanged()
    {
        string shown = StripSymbols(mText);
        // Text wraps at the widget's width only under ResizeHeight in this stub. NGUI also wraps
        // ShrinkContent and ClampContent text at that width, and shrinks ShrinkContent's font, so
        // here those labels measure one long line per paragraph.
        float wrapWidth = mOverflow == Overflow.ResizeHeight ? mWidth : float.MaxValue;
        float lineW = 0f, maxW = 0f;
        int lines = 1;
        foreach (char ch in shown)
        {
            if (ch == '\n')
            {
                maxW = Mathf.Max(maxW, lineW);
                lineW = 0f;
                lines++;
                continue;
            }
            float cw = CharWidth(ch);
            if (lineW > 0f && lineW + cw > wrapWidth)
            {
                maxW = Mathf.Max(maxW, lineW);
                lineW = 0f;
                lines++;
            }
            lineW += cw;
        }
        maxW = Mathf.Max(maxW, lineW);
        if (maxW > 0f) maxW -= mSpacingX;
        float h = shown.Length == 0 ? 0f : lines * mFontSize + (lines - 1) * mSpacingY;
        mPrintedSize = new Vector2(maxW, h);
        mPrintedValid = true;

        if (mOverflow == Overflow.ResizeFreely)
        {
            mWidth = Mathf.Max(minWidth, Mathf.CeilToInt(maxW));
            mHeight = Mathf.Max(minHeight, Mathf.CeilToInt(h));
        }
        else if (mOverflow == Overflow.ResizeHeight)
        {
            mHeight = Mathf.Max(minHeight, Mathf.CeilToInt(h));
        }
    }

    float CharWidth(char ch)
    {
        bool wide = ch >= 0x2E80 && !(ch >= 0xFF61 && ch <= 0xFFDC);
        return (wide ? mFontSize : mFontSize * 0.5f) + mSpacingX;
    }

    /// <summary>The text without its color and style tags ([ff0000], [-], [b], [/b], ...).</summary>
    static string StripSymbols(string s)
    {
        if (s.IndexOf('[') < 0) return s;
        StringBuilder sb = new StringBuilder(s.Length);
        for (int i = 0; i < s.Length; i++)
        {
            if (s[i] == '[')
            {
                int end = s.IndexOf(']', i + 1);
                if (end > i && IsSymbol(s.Substring(i + 1, end - i - 1)))
                {
                    i = end;
                    continue;
                }
            }
            sb.Append(s[i]);
        }
        return sb.ToString();
    }

    static bool IsSymbol(string tag)
    {
        switch (tag)
        {
            case "-": case "b": case "/b": case "i": case "/i": case "u": case "/u": case "s": case "/s":
            case "sub": case "/sub": case "sup": case "/sup": case "c": case "/c": case "/url":
                return true;
        }
        if (tag.StartsWith("url=")) return true;
        if (tag.Length != 6 && tag.Length != 8) return false;
        foreach (char c in tag)
            if (!Uri.IsHexDigit(c)) return false;
        return true;
    }
}
