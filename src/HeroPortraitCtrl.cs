/*
 * Drives one hero portrait widget in an NGUI list or panel. The SetPortrait overloads turn a hero
 * template, and optionally an equipped skin, into a picture id, then pass it to the nine-argument
 * overload. That overload fills the icon or photo, background, type or camp badge, star and step
 * markers, level and grey state. Narrower overloads and setters then overwrite name, power or
 * stars. Lock type, job type value and the outer scroll view are kept on the instance for the
 * click, press and drag handlers, and SetEmpty resets the widget to a blank slot for reuse.
 */
using UnityEngine;
using System.Collections.Generic;

public class HeroPortraitCtrl : MonoBehaviour 
{
	public UIImageCtrl heroIcon;
    public UITextureCtrl heroPhoto;
    public UISprite bgImage;
	public UISprite heroType;
    public UISprite heroCamp;
    public UILabel heroLevel;
	public HeroStarQualityCtrl heroStar;
    public HeroStepsQualityCtrl heroStep;
	public UILabel heroName;
	public UILabel heroPower;
    public GameObject lockObj;
	public UILabel lockLbl;
    public string functionName = string.Empty;
    public GameObject msgReceiver;
    public HeroData heroData;
    public object[] userData;

    /// <summary>
    /// Six blend targets for the star color cycle; the first and last entries are equal, so
    /// wrapping from the end back to index 0 shows no color jump.
    /// </summary>
    private static Color[] starColors = new Color[] 
    {
        new Color(255/255f , 222/255f , 0/255f) ,           
        new Color(255/255f , 206/255f , 128/255f) , 
        new Color(252/255f , 158/255f , 112/255f) , 
        new Color(251/255f , 141/255f , 255/255f) , 
        new Color(208/255f , 161/255f , 245/255f) , 
        new Color(255/255f , 222/255f , 0/255f) , 
    };
    /// <summary>
    /// Seconds spent blending from starColors[i] to starColors[i+1]: one entry per transition, five
    /// for six colors.
    /// </summary>
    private static float[] colorTimes = new float[]{ 0.2f, 0.2f, 0.2f, 0.2f, 0.2f };

    public string customTips;
    public string customLockTips;
    public bool showJob = false;

    /// <summary>
    /// Update returns immediately while this is false.
    /// </summary>
    private bool playStarColorAnim = false;
    /// <summary>
    /// Last value passed to SetPortraitLockState while a lock object is wired; zero or below makes
    /// OnClickLock do nothing, and SetEmpty clears it to 0.
    /// </summary>
    private int LockType;
    private float satrColorAnimTimer = 0;
    private int curStarColor = 0;

    /// <summary>
    /// Outer scroll view that receives forwarded press and drag events; OnPress looks it up lazily
    /// when it is not assigned in the inspector.
    /// </summary>
    public UIScrollView topScrollView;

    /// <summary>
    /// Job type digit (hero type modulo 10) from the last portrait fill, read by OnTypeClick to
    /// pick the tip text.
    /// </summary>
    private int heroTypeValue;
    /// <summary>
    /// Turns the widget into an empty slot for reuse. The background stays visible with the
    /// quality-0 frame, each other wired part is hidden, and the lock type is reset so a stale lock
    /// tip cannot pop up. Every reference is null-checked because prefabs wire only some of the
    /// parts.
    /// </summary>
    public void SetEmpty()
    {
        if(bgImage != null)
        {
            bgImage.gameObject.SetActive(true);
            bgImage.spriteName = MUtils.GetQualityBgName(0, false);
        }
        if (heroType != null)
        {
            heroType.gameObject.SetActive(false);
        }
        if (heroIcon != null)
        {
            heroIcon.gameObject.SetActive((false));
        }
        if (heroPhoto != null)
        {
            heroPhoto.gameObject.SetActive(false);
        }
        if (heroStep != null)
        {
            heroStep.gameObject.SetActive(false);
        }
        if(heroName != null)
        {
            heroName.gameObject.SetActive(false);
        }
        if(heroStar != null)
        {
            heroStar.gameObject.SetActive(false);
        }
        if (heroPower != null)
        {
            heroPower.gameObject.SetActive(false);
        }
        if (heroCamp != null)
        {
            heroCamp.gameObject.SetActive(false);
        }
        if(heroLevel != null)
        {
            heroLevel.gameObject.SetActive(false);
        }
        if(lockObj != null)
        {
            lockObj.gameObject.SetActive(false);
        }

        LockType = 0;
    }

    /// <summary>
    /// Fills the portrait from a hero id with a supplied name and power, and does nothing if the
    /// template is missing. showName false suppresses the template name so the given name replaces
    /// it, wrapped between the quality-0 prefix and NGUI's "[-]" closing tag. A power of -1 shows
    /// "??????"; any other value follows a fixed prefix, e.g. 1200 gives "战力 1200".
    /// </summary>
    public void SetPortrait(int heroId, int stars, string name , long power, List<HeroSkin> heroSkinList)
    {
        HeroTemplateVO temp = HeroTemplateVODataCenter.GetTemplateVO(heroId);
        if (temp == null)
        {
            return;
        }
        SetPortrait(heroSkinList, temp, false, 0, 0);
        SetStar(stars, temp.maxStar);
        if(heroPower != null)
        {
            heroPower.gameObject.SetActive(true);
            if (power == -1)
                heroPower.text = "??????";
            else
                heroPower.text = "战力 " + power;
        }
        if(heroName != null)
        {
            heroName.gameObject.SetActive(true);
            heroName.text = MUtils.GetHeroQualityColor(0) + name + "[-]";
        }
    }

    /// <summary>
    /// Shortcut with no template lookup: job type and step are passed as 0 and the background is
    /// shown. The type badge therefore gets type 0 and the step row shows no filled markers.
    /// </summary>
    public void SetPortrait(int heroId, int picture, int campType, int star, int lv)
    {
        SetPortrait(heroId, picture, 0, campType, star, true, 0, lv);
    }

    /// <summary>
    /// Shows a hero as its template alone defines it: default picture, template name and the
    /// template's own star count, with no step or level.
    /// </summary>
    public void SetPortrait(int heroId)
    {
        HeroTemplateVO temp = HeroTemplateVODataCenter.GetTemplateVO(heroId);
        if (temp == null)
        {
            return;
        }
        SetPortrait(null, temp, true, 0, 0);
        SetStar(temp.star, temp.maxStar);
    }

    /// <summary>
    /// Same as the id-only overload, but with a real star count and skins, so an equipped skin's
    /// picture replaces the default.
    /// </summary>
    public void SetPortrait(int heroId, int stars, List<HeroSkin> heroSkinList)
    {
        HeroTemplateVO temp = HeroTemplateVODataCenter.GetTemplateVO(heroId);
        if (temp == null)
        {
            return;
        }
        SetPortrait(heroSkinList, temp, true, 0, 0);
        SetStar(stars, temp.maxStar);
    }

    /// <summary>
    /// 设置英雄头像
    /// </summary>
    public void SetPortrait(HeroTemplateVO temp, HeroAttributeBean heroData)
    {
        // For an owned hero, the star count still comes from the template (temp.star), while
        // power, step and level come from the bean and are cast from its numeric types. Without a
        // bean the hero is shown with 0 stars, which hides the star sprite, and power 0.
        if (heroData != null)
        {
            SetPortrait(heroData.skinList, temp,
                temp.star, heroData.fightPower, (int)heroData.stepLv, (int)heroData.lv);
        }
        else
        {
            SetPortrait(null, temp, 0, 0); 
        }
    }

    /// <summary>
    /// Template-based fill that also writes power as a bare number, where -1 means unknown and
    /// shows "??????". The name is shown because showName is passed as true.
    /// </summary>
    public void SetPortrait(List<HeroSkin> heroSkinList, HeroTemplateVO temp, int stars , long power = 0 , int advanceLv = 0, int level = 0)
    {
        SetPortrait(heroSkinList, temp, true , advanceLv , level);
        SetStar(stars, temp.maxStar);
        if (heroPower != null)
        {
            heroPower.gameObject.SetActive(true);
            if (power == -1)
                heroPower.text = "??????";
            else
                heroPower.text = power.ToString();
        }
    }

    public void SetPortrait(int heroID, int stars , long power , int advanceLv)
    {

    }

    /// <summary>
    /// Lightweight fill that bypasses templates: the text goes into the name label unchanged and
    /// pictureId goes straight to the icon. A photo-only prefab gets no picture here. Power follows
    /// the same -1 placeholder rule.
    /// </summary>
    public void SetPortrait(string name, int pictureId, long power = 0)
    {
        if (heroName != null)
        {
            heroName.gameObject.SetActive(true);
            heroName.text = name;
        }
        if (heroIcon != null)
        {
            heroIcon.gameObject.SetActive(true);
            heroIcon.SetImage(pictureId);
        }
        if (heroPower != null)
        {
            heroPower.gameObject.SetActive(true);
            if (power == -1)
                heroPower.text = "??????";
            else
                heroPower.text = power.ToString();
        }
        if (bgImage != null)
        {
            bgImage.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Resolves which picture to show, then delegates. The picture id is looked up only when an
    /// icon or photo is wired; otherwise 0 is passed. An equipped skin found from heroSkinList wins
    /// over the template's default picture. The nine-argument call shows the background and,
    /// through its default grey argument, clears any grey state.
    /// </summary>
    public void SetPortrait(List<HeroSkin> heroSkinList, HeroTemplateVO temp, bool showName, int advanceLv, int level)
    {
        int pictureId = 0;
        if (heroIcon != null || heroPhoto != null)
        {
            skinTemplateVO skinTmpl = null;
            if (heroSkinList != null)
            {
                skinTmpl = HeroDataCenter.GetSkinTemplateVOBySkinList(heroSkinList);
            }
            if (skinTmpl != null)
            {
                pictureId = skinTmpl.piture;
            }
            else
            {
                pictureId = temp.piture;
            }
        }
        SetPortrait(temp.heroID, pictureId, temp.heroType, temp.campType, temp.star, true, advanceLv, level);
        if(heroName != null)
        {
            // The name appears only when it is requested and the template has a name key;
            // otherwise the label is hidden so text from a previous hero does not linger.
            if (showName && heroName != null && !string.IsNullOrEmpty(temp.nameType))
            {
                heroName.gameObject.SetActive(true);
                heroName.text = string.Format("{0}{1}", MUtils.GetHeroQualityColor(0), StormLocalization.Get(temp.nameType));
            }
            else
            {
                heroName.gameObject.SetActive(false);
            }
        }

    }

    /// <summary>
    /// Core fill that every template-based overload ends in. The icon takes precedence: when both
    /// icon and photo are wired, only the icon is set. Grey is applied last and defaults to false,
    /// so reusing a greyed item restores normal color.
    /// </summary>
    public void SetPortrait(int heroId, int pictureId, int type, int camp, int star , bool showBgImage, int step = 0, int level = 0 , bool grey = false)
    {
        if (heroIcon != null)
        {
            heroIcon.gameObject.SetActive(true);
            heroIcon.SetImage(pictureId);
        }
        else if (heroPhoto != null)
        {
            heroPhoto.gameObject.SetActive(true);
            heroPhoto.SetTexture(pictureId);
        }

        if (bgImage != null)
        {
            bgImage.gameObject.SetActive(showBgImage);
        }
		if (heroType != null) 
		{
			heroType.gameObject.SetActive(true);
            // Only the last digit of type selects the job icon, e.g. type 23 uses icon 3. The
            // sprite is set while active, then shown only in job mode.
            MUtils.GetHeroTypeIconName(type % 10, heroType);
            heroType.gameObject.SetActive(showJob);
		}
        if (heroCamp != null)
        {
            // Camp and job badges are mutually exclusive: showJob true hides the camp and shows
            // the type sprite, and false does the reverse.
            heroCamp.gameObject.SetActive(!showJob);
            MUtils.GetHeroCampIconName(camp, heroCamp);
        }
        if (heroStar != null)
        {
            heroStar.gameObject.SetActive(true);
            heroStar.SetStar(star);
        }

        if(heroStep != null)
        {
            heroStep.gameObject.SetActive(true);
            heroStep.SetStar(heroId, step);
        }
		
        // A level of 0 or below hides the level label.
        SetLevel(level);

        // Stored for OnTypeClick with the same modulo, so the tip matches the icon.
        heroTypeValue = type % 10;

        SetGrey(grey);
    }

    public void SetStar(int stars , int maxStar)
    {
        if (heroStar != null)
        {
            heroStar.SetStar(stars);
        }
    }

    public void SetName(string _name)
    {
        if(heroName != null)
        {
            heroName.text = _name;
        }
    }

    public void SetPower(long power)
    {
        if(heroPower != null)
        {
            heroPower.text = power.ToString();
        }
    }

    /// <summary>
    /// The level shows as padLeft followed by the number, e.g. padLeft "x" and level 12 give "x12".
    /// Any level of 0 or below hides the label instead.
    /// </summary>
    public void SetLevel(long level, string padLeft = "")
    {
        if(heroLevel != null)
        {
            if(level > 0)
            {
                heroLevel.gameObject.SetActive(true);
                heroLevel.text = padLeft + level;
            }
            else {
                heroLevel.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Any value above 0 shows the lock overlay and is remembered for OnClickLock; 0 hides it. When
    /// lockObj is not wired the value is not recorded, so clicking the lock shows nothing.
    /// </summary>
    public void SetPortraitLockState(int heroType)
    {
        if(lockObj != null)
        {
            lockObj.gameObject.SetActive(heroType > 0);
			LockType = heroType;

			if(lockLbl != null)
			{
                // The label always shows customLockTips, whatever the lock type.
                lockLbl.text = customLockTips;
			}
        }
    }

	/// <summary>
	/// Fills text and badges from static hero data. Picture, background and grey state are left as
	/// they were, so another fill must run first if those need to change. Level and job type follow
	/// the same rules as the template path.
	/// </summary>
	public void SetPortrait(HeroStaticData staticData)
	{
		if(heroName != null)
		{
			heroName.gameObject.SetActive(true);
			heroName.text = StormLocalization.Get(staticData.HeroTempl.nameType);
		}
		if(heroStar != null)
		{
			heroStar.gameObject.SetActive(true);
			heroStar.SetStar(staticData.HeroTempl.star);
		}
        if (heroCamp != null)
        {
            MUtils.GetHeroCampIconName(staticData.HeroTempl.campType, heroCamp);
            heroCamp.gameObject.SetActive(!showJob);
        }
        if (heroType != null)
        {
            heroType.gameObject.SetActive(true);
            MUtils.GetHeroTypeIconName(staticData.HeroTempl.heroType % 10, heroType);
            heroType.gameObject.SetActive(showJob);
        }
        if (heroStep != null)
        {
            heroStep.gameObject.SetActive(true);
            heroStep.SetStar(staticData.HeroId, staticData.StepLv);
        }
		if(heroPower != null)
		{
			heroPower.gameObject.SetActive(true);
			heroPower.text = staticData.FightPower.ToString();	
		}
        if (heroLevel != null)
        {
            if (staticData.Lv > 0)
            {
                heroLevel.gameObject.SetActive(true);
                heroLevel.text = staticData.Lv.ToString();
            }
            else
            {
                heroLevel.gameObject.SetActive(false);
            }
        }

        heroTypeValue = staticData.HeroTempl.heroType % 10;
	}

    /// <summary>
    /// Here name is a localization key, not display text. Only the type badge's visibility is set,
    /// so its sprite keeps whatever icon it already had.
    /// </summary>
    public void SetPortrait(string name, int star, int camp)
    {
        if (heroName != null)
        {
            heroName.gameObject.SetActive(true);
            heroName.text = StormLocalization.Get(name);
        }
        if (heroStar != null)
        {
            heroStar.gameObject.SetActive(true);
            heroStar.SetStar(star);
        }
        if (heroCamp != null)
        {
            heroCamp.gameObject.SetActive(!showJob);
            MUtils.GetHeroCampIconName(camp, heroCamp);
        }


        if (heroType != null)
        {
            heroType.gameObject.SetActive(showJob);
        }
    }

    /// <summary>
    /// Only the first star object is greyed; step markers, labels and the photo are left untouched.
    /// The icon is greyed only when it has a sprite.
    /// </summary>
    public void SetGrey(bool grey)
    {
        if (bgImage != null)
        {
            bgImage.gray = grey;
        }
        if (heroIcon != null && heroIcon.uiSprite != null)
        {
            heroIcon.gray = grey;
        }
        if (heroCamp != null)
        {
            heroCamp.gray = grey;
        }
        if (heroType != null)
        {
            heroType.gray = grey;
        }
        if (heroStar != null && heroStar.stars != null && heroStar.stars.Length > 0)
        {
            heroStar.stars[0].GetComponent<UISprite>().gray = grey;
        }
    }

    /// <summary>
    /// Cycles the star color while the animation flag is set. The timer accumulates frame time.
    /// Once it reaches the current interval, the index advances and the timer restarts. Before
    /// that, the first star blends by the elapsed fraction, e.g. 0.1 s of a 0.2 s interval is
    /// halfway between the current and next color.
    /// </summary>
    void Update()
    {
        if (!playStarColorAnim)
            return;

        satrColorAnimTimer += Time.deltaTime;

        var v = colorTimes[curStarColor];

        if (heroStar.stars != null && heroStar.stars.Length > 0)
        {
            if (satrColorAnimTimer >= v)
            {
                heroStar.GetComponent<UISprite>().color = starColors[curStarColor + 1];
                curStarColor++;
                satrColorAnimTimer = 0;
                // Wrapping at Length - 1 (5) keeps curStarColor + 1 inside the six colors and
                // matches the five entries of colorTimes.
                if (curStarColor == starColors.Length - 1)
                {
                    curStarColor = 0;
                }
           
            }
            else
            {
                heroStar.stars[0].GetComponent<UISprite>().color = Color.Lerp(starColors[curStarColor], starColors[curStarColor + 1], satrColorAnimTimer / v);
            
            }
        }
    }

    /// <summary>
    /// Notifies the configured receiver through Unity's SendMessage, passing this widget so the
    /// handler can read its fields. Nothing happens unless both a receiver and a method name are
    /// set.
    /// </summary>
    public void OnClick()
    {
        if (msgReceiver != null && !string.IsNullOrEmpty(functionName))
        {
            msgReceiver.SendMessage(functionName, this);
        }
    }

    /// <summary>
    /// Shows the job type's name and description in the shared tips panel, anchored at the type
    /// badge, using heroTypeValue from the last fill.
    /// </summary>
    public void OnTypeClick()
    {
        var title = MUtils.GetHeroTypeName(heroTypeValue);
        var content = MUtils.GetHeroTypeContent(heroTypeValue);

        UIItemDetailTipsPanel panel = UIPanelManagerGlobal.instance.OpenPanel("Global/ItemDetailTipsPanel") as UIItemDetailTipsPanel;
        panel.SetContent(title, content, heroType.transform, false);
    }

    /// <summary>
    /// Forwards press events to the scroll view, so dragging on a portrait still scrolls the list.
    /// When none is assigned, it finds the nearest scroll view above this widget, then searches
    /// again from that view's parent. The forwarded target is therefore the next outer scroll view,
    /// not the nearest one.
    /// </summary>
    void OnPress(bool pressed)
    {
        
        if (topScrollView == null)
        {
            var sv = NGUITools.FindInParents<UIScrollView>(transform);
            if (sv != null)
                topScrollView = NGUITools.FindInParents<UIScrollView>(sv.transform.parent);
        }

        if (topScrollView && enabled && NGUITools.GetActive(gameObject))
            topScrollView.Press(pressed);
    }

	/// <summary>
	/// Forwards drags to the scroll view used for presses. When none was assigned, nothing is
	/// forwarded until OnPress has found one.
	/// </summary>
	void OnDrag (Vector2 delta)
	{
        if (topScrollView && NGUITools.GetActive(this))
            topScrollView.Drag();
	}

	/// <summary>
	/// Pops a localized explanation chosen by the lock type recorded in SetPortraitLockState.
	/// UnOpen uses customTips and shows nothing if it is empty; any other positive type shows
	/// nothing.
	/// </summary>
	public void OnClickLock()
	{
		if(LockType <= 0 )return;

		if(LockType == (int)ItemInfo.HeroType.Formation)
		{
			UIPopTipsManager.PopText(StormLocalization.Get("Retreve_pvphero_prompt") , true , "ffffff");
		}
		else if(LockType == (int)ItemInfo.HeroType.Stationed)
		{
            UIPopTipsManager.PopText(StormLocalization.Get("HeroSystem_LockedAtPve"), true, "ffffff");
		}
		else if(LockType == (int)ItemInfo.HeroType.Locked)
		{
            UIPopTipsManager.PopText(StormLocalization.Get("HeroSystem_HeroLocked"), true, "ffffff");
		}
        else if (LockType == (int)ItemInfo.HeroType.UnOpen && !string.IsNullOrEmpty(customTips))
        {
            UIPopTipsManager.PopText(customTips, true, "ffffff");
        }
	}

    /// <summary>
    /// Reuses the camp sprite to show a job icon and forces it visible, regardless of showJob.
    /// </summary>
    public void SetCampToJob(int job)
    {
        if (heroCamp != null)
        {
            heroCamp.gameObject.SetActive(true);
            MUtils.GetHeroTypeIconName(job , heroCamp);
        }
    }
}
