/*
 * Shows up to two membership badges beside the UILabel on this object: a level badge in
 * bgBlueVipImage and a yearly badge in bgyearImage. A state value carries one badge style as a
 * single bit in its low seven bits, plus bit 128 (yearLight) for the yearly badge. Static helpers
 * map a level and state to image IDs, widths and visibility. Awake hides both images, and when
 * isSelf is set it registers SetMineBlueVipInfo for two data types, which OnDestroy unregisters.
 * SetBlueVipInfo pads the label text to leave room for whichever badge is active, then re-syncs
 * the SyncCharPos children.
 */
using UnityEngine;

public class UIBlueDiamondCtrl : MonoBehaviour {

	/// <summary>
	/// Badge-style flags are matched exactly against the state's low seven bits, while yearLight
	/// (128) is tested on its own, so one state can hold a style and the year bit together.
	/// </summary>
	private const int noIcon = 1 << 0;
	private const int normalUnLight = 1 << 1;
	private const int hhUnLight = 1 << 2;
	private const int superUnLight = 1 << 3;
	private const int normalLight = 1 << 4;
	private const int hhLight = 1 << 5;
	private const int superLight = 1 << 6;
	private const int yearLight = 1 << 7;
	private const int yearUnLight = 0; 

	/// <summary>
	/// Each image ID is a style base plus the level, with blueVipGray added for unlit styles:
	/// hhUnLight at level 4 gives 9040100 + 1000 + 4 = 9041104.
	/// </summary>
	private const int blueVipBaseID = 9040000;
	private const int hhBlueVipBaseID = 9040100;
	private const int superBlueVipBaseID = 9040200;
	private const int blueVipGray = 1000;
	private const int yearLightID = 9040301;

    public UIImageCtrl bgBlueVipImage;
    public UIImageCtrl bgyearImage;
    public AnchorWindow anchorWindow;
    public bool isSelf;
	/// <summary>
	/// Holds the last ID chosen by SetBlueVipIcon or SetYearIcon, and -1 while no icon is shown.
	/// </summary>
	private int blueVipNameID = -1;
	private int yearNameID = -1;
	private const int yellowVipImageBaseID = 9040501;
	private const int yellowLuxuryVipImageBaseID = 9040511;
	private const int yellowYearLightImageID = 9040701;

    void Awake() 
    {
        // Replaces any AnchorWindow assigned in the inspector with the one on this object, or with
        // null if there is none.
        anchorWindow = GetComponent<AnchorWindow>();
        if (bgBlueVipImage != null)
        {
            // Both badges start hidden, so until a setter turns one on, SetBlueVipInfo adds no
            // padding.
            bgBlueVipImage.gameObject.SetActive(false);
        }
        if (bgyearImage != null)
        {
            bgyearImage.gameObject.SetActive(false);
        }
        if (isSelf)
        {
            DynamicDataCenter.RequestData(EmDataType.PLAYERINFO, SetMineBlueVipInfo, true);
            DynamicDataCenter.RequestData(EmDataType.blueVipChange, SetMineBlueVipInfo, true);
        }
        
    }

    void OnDestroy()
    {
        // Both callbacks are removed even when isSelf was false and they were never registered.
        DynamicDataCenter.RemoveCallBack(EmDataType.PLAYERINFO, SetMineBlueVipInfo);
        DynamicDataCenter.RemoveCallBack(EmDataType.blueVipChange, SetMineBlueVipInfo);
    }

    void SetMineBlueVipInfo(params object[] paras)
    {
    }

    public void SetBlueVipInfo(int showBuleVipLevel, int showBuleVipState, int showYellowVipLv, int showYellowVipState)
    {
		if (anchorWindow != null)
        {
			anchorWindow.Reposition ();
		}

		UILabel label = gameObject.GetComponent<UILabel>();
		if (label == null)
			return;	

        // The yearly badge is checked first and gets eleven spaces, a lone level badge gets five,
        // and with neither badge active the text gets no padding.
        string temp = string.Empty;
        if(bgyearImage.gameObject.activeSelf)
        {
            temp = "           ";
        }
        else if(bgBlueVipImage.gameObject.activeSelf)
        {
            temp = "     ";
        }

        // Trimming spaces first stops repeated calls from stacking padding, so "  Bob" with only
        // the level badge active becomes five spaces plus "Bob".
        label.text = temp + label.text.Trim(new char[] { ' ' });

        // SyncCharPos children are re-synced after the text changes, since the padding moves the
        // label's characters.
        SyncCharPos[] syncCharPosItems = transform.GetComponentsInChildren<SyncCharPos>();
        foreach (SyncCharPos syncCharPosItem in syncCharPosItems)
        {
            if (null != syncCharPosItem)
            {
                syncCharPosItem.SyncPos();
            }
        }
    }

    void SetBlueVipIcon(int showBuleVipLevel, int showBuleVipState)
	{
		if (bgBlueVipImage == null)
			return;
		
		bgBlueVipImage.gameObject.SetActive (true);

		blueVipNameID = GetBlueVipImgID (showBuleVipLevel, showBuleVipState);
		if( blueVipNameID != -1)
		{
			bgBlueVipImage.SetImage (blueVipNameID);
			// A failed spriteSize check only logs an error, and the image stays set and shown.
			if( ! bgBlueVipImage.spriteSize )
			{
				UnityEngine.Debug.LogError ("bg image is not sprite size");
			}
		}
		else
		{
			bgBlueVipImage.gameObject.SetActive (false);
		}
	}

	public static int GetBlueVipImgID(int showBuleVipLevel, int showBuleVipState)
	{
		int imgID = -1;
		// Masking with 0x7F drops the year bit, so 0x90 is read as normalLight; a value with two
		// style bits, such as 0x12, falls to the default case and gives -1.
		switch( showBuleVipState & 0x7F )
		{ 
		case normalLight:
			imgID = blueVipBaseID + showBuleVipLevel;
			break;
		case hhLight:
			imgID = hhBlueVipBaseID + showBuleVipLevel;
			break;
		case superLight:
			imgID = superBlueVipBaseID + showBuleVipLevel;
			break;
		case normalUnLight:
			imgID = blueVipBaseID + blueVipGray + showBuleVipLevel;
			break;
		case hhUnLight:
			imgID = hhBlueVipBaseID + blueVipGray + showBuleVipLevel;
			break;
		case superUnLight:
			imgID = superBlueVipBaseID + blueVipGray + showBuleVipLevel;
			break;
		case noIcon:
			imgID = -1;
			break;
		default:
			imgID = -1;
			break;
		}
		return imgID;
	}

	public static int GetBlueYearVipImgID(int showBuleVipState)
	{
		int imgID = -1;
		// The year bit is read apart from the style bits, so state 0x90 gives both a level badge
		// and 9040301.
		if((showBuleVipState & (yearLight)) == (yearLight))
		{ 
			imgID = yearLightID;
		}
		else
		{
			imgID = -1;
		}
		return imgID;
	}

	void SetYearIcon(int showBuleVipState)
	{
		if (this.bgyearImage == null)
			return;
		
		yearNameID = GetBlueYearVipImgID(showBuleVipState);
		if( yearNameID != -1) 
		{
			bgyearImage.gameObject.SetActive( true );
			bgyearImage.SetImage (yearNameID);
			if( ! this.bgyearImage.spriteSize )
			{
				UnityEngine.Debug.LogError ("bg image is not sprite size");
			}
		}
		else
		{ 
			bgyearImage.gameObject.SetActive( false );
		}
	}

	public static float GetActiveWidth(int showBuleVipLevel, int showBuleVipState)
    {
		float result = 0.0f;
		// A level of zero or below gives 0, while level 2 with state 0x90 gives 30 + 30 = 60; any
		// low-bit value other than exactly noIcon adds 30.
		if (showBuleVipLevel > 0)
        {
			if ((showBuleVipState & 0x7F) != (noIcon) )
            {
				result += 30f;
			}
			if ((showBuleVipState & (yearLight)) == (yearLight))
            {
				result += 30f;
			}
		}
		return result;
	}

    public static bool IsvipIconShow(int showBuleVipLevel, int showBuleVipState)
    {
		if ((showBuleVipLevel > 0) &&
			((showBuleVipState & 0x7F) != (noIcon)))
        {
            return true;
        }
        return false;
    }

    public static bool IsyearIconShow(int showBuleVipLevel, int showBuleVipState)
    {
		if ((showBuleVipLevel > 0) &&
			((showBuleVipState & (yearLight)) == (yearLight)))
        {
            return true;
        }
        return false;
    }
	void SetYellowVipLv(int lv, int status)
	{
		if (this.bgBlueVipImage == null)
			return;
		// The status is compared as a number, so any value above 2 shows the badge, including
		// single bits such as 4 or 16.
		if( lv > 0 && status > 2)
		{
			bgBlueVipImage.SetImage (GetYellowVIPImageID(lv, status));
		}

		this.bgBlueVipImage.gameObject.SetActive (lv > 0 && status > 2);
	}

	void SetYellowYearIcon(int state)
	{
		if ((this.bgyearImage == null))
			return;
		if((state & yearLight) == yearLight)
		{
			bgyearImage.gameObject.SetActive( true );		
			bgyearImage.SetImage (yellowYearLightImageID);
		}
		else
		{
			bgyearImage.gameObject.SetActive( false );
		}
	}

	public static int GetYellowVIPImageID(int lv, int status)
	{
		// Only the hhLight bit selects the luxury set: level 3 gives 9040503 without it and
		// 9040513 with it.
		if((status & hhLight) != hhLight)
		{
			return yellowVipImageBaseID + lv - 1;
		}
		else
		{
			return yellowLuxuryVipImageBaseID + lv - 1;
		}
	}

	public static int GetYellowYearImageID(int status)
	{
		if(( status & yearLight) == yearLight )
		{
			return yellowYearLightImageID;
		}
		return -1;
	}
}
