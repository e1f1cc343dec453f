/*
 * Swaps a slider's foreground sprite to a separate full sprite when the value reaches 1, and back
 * otherwise.
 */
using UnityEngine;

public class UISliderEx : UISlider {

    public string fullForegroundName;
    private string originForegroundName;
    private UISprite mFGfull;

	// Use this for initialization
	void Awake () {
        if (mFG != null)
        {
            mFGfull = mFG as UISprite;
            originForegroundName = mFGfull.spriteName;
        }
        EventDelegate.Add(onChange, OnValueChange);
	}

    void OnValueChange()
    {
        if (mFGfull == null) return;
        // Below 1 the original sprite returns; an empty fullForegroundName leaves the sprite
        // unchanged when full.
        if (value < 1)
        {
            mFGfull.spriteName = originForegroundName;
             return;
         }
         //sprite is full
         if (string.IsNullOrEmpty(fullForegroundName)) return;

        mFGfull.spriteName = fullForegroundName;
    }
}
