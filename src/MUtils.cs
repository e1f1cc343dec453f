using System;
using System.Collections.Generic;
using System.Globalization;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine;

/// <summary>
/// Helpers shared by the whole game: number, time and string formatting, quality colours and
/// sprite names, hashing, URL handling and transform utilities.
/// </summary>
public class MUtils
{
    /// <summary>
    /// Total normal-battle stars before and after the last battle; the level map animates the change.
    /// </summary>
    public static int starNumBefore = -1;
    public static int starNumAfter = 0;

    /// <summary>
    /// The star reward the level map's star icon aims at: the first row not claimed yet, reached
    /// or not; null once every row is claimed.
    /// </summary>
    public static BattleStarRewardTemplateVO GetLastestFBStarIcon()
    {
        foreach (BattleStarRewardTemplateVO temp in BattleStarRewardTemplateVODataCenter.instance.array)
        {
            if (!BattleFieldDataCenter.starRewardGotIds.Contains(temp.ID))
            {
                return temp;
            }
        }
        return null;
    }

    /// <summary>
    /// Asset name of the world boss effect.
    /// </summary>
    public static string worldbossEffectName = "Effect_WorldBoss";

    // NGUI colour codes by quality: white, green, blue, purple, orange, red, gold.
    private static readonly string[] qualityColorCodes = { "[ffffff]", "[5ef25e]", "[3fa9ff]", "[d35cff]", "[ff9c00]", "[ff3f3f]", "[ffe13f]" };
    private static readonly string[] upperNums = { "零", "一", "二", "三", "四", "五", "六", "七", "八", "九", "十" };

    #region server results

    /// <summary>
    /// Shows the text of a server result code as a floating tip. Returns true for an error (any code
    /// but 0 or the game server's success, 1000, that the handlers and data centers check for), so
    /// the caller drops the reply; a success shows nothing and returns false.
    /// </summary>
    public static bool ShowGCMessageError(int feedback)
    {
        if (feedback == (int)EmErrorNotice.LOGIN_SUCC || feedback == BagDataCenter.FeedBackSuccess)
        {
            return false;
        }
        UIPopTipsManager.PopText(StormLocalization.Get(((EmErrorNotice)feedback).ToString()));
        return true;
    }

    #endregion

    #region numbers and strings

    /// <summary>
    /// Large numbers shortened with 万 (10 000) and 亿 (100 000 000): 123456 gives "12万".
    /// Below 100 000 the number is shown whole.
    /// </summary>
    public static string FormatNumber(long num)
    {
        if (Math.Abs(num) >= 100000000L)
        {
            return (num / 100000000L) + "亿";
        }
        if (Math.Abs(num) >= 100000L)
        {
            return (num / 10000L) + "万";
        }
        return num.ToString();
    }

    /// <summary>
    /// Like FormatNumber, but shortens from 10 000 on with one decimal: 12345 gives "1.2万".
    /// </summary>
    public static string FormatNumberless(long num)
    {
        if (Math.Abs(num) >= 100000000L)
        {
            return (Math.Floor(num / 10000000.0) / 10).ToString(CultureInfo.InvariantCulture) + "亿";
        }
        if (Math.Abs(num) >= 10000L)
        {
            return (Math.Floor(num / 1000.0) / 10).ToString(CultureInfo.InvariantCulture) + "万";
        }
        return num.ToString();
    }

    /// <summary>
    /// A value in ten-thousandths as a percent: 1250 gives "12.5%".
    /// </summary>
    public static string GetPercentString(float value)
    {
        return (value / 100f).ToString("0.##", CultureInfo.InvariantCulture) + "%";
    }

    /// <summary>
    /// 1 to 99 in Chinese numerals: 3 gives "三", 12 gives "十二", 25 gives "二十五".
    /// </summary>
    public static string GetUPPERNum(int num)
    {
        if (num < 0)
        {
            return "负" + GetUPPERNum(-num);
        }
        if (num <= 10)
        {
            return upperNums[num];
        }
        if (num < 20)
        {
            return upperNums[10] + upperNums[num % 10];
        }
        if (num < 100)
        {
            return upperNums[num / 10] + upperNums[10] + (num % 10 == 0 ? string.Empty : upperNums[num % 10]);
        }
        return num.ToString();
    }

    /// <summary>
    /// A grade as its Chinese numeral, for "{0}级" style texts.
    /// </summary>
    public static string GetGradeChineseStr(int grade)
    {
        return GetUPPERNum(grade);
    }

    /// <summary>
    /// Display width: a Chinese (or other wide) character counts 2, any other 1.
    /// </summary>
    public static int GetCharactorCount(string str)
    {
        if (string.IsNullOrEmpty(str))
        {
            return 0;
        }
        int count = 0;
        for (int i = 0; i < str.Length; i++)
        {
            count += str[i] > 0xFF ? 2 : 1;
        }
        return count;
    }

    /// <summary>
    /// Cuts str to at most maxCount display width (see GetCharactorCount) and appends suffix when cut.
    /// </summary>
    public static string TruncateString(string str, int maxCount, string suffix = "")
    {
        if (string.IsNullOrEmpty(str) || GetCharactorCount(str) <= maxCount)
        {
            return str;
        }
        int count = 0;
        int i = 0;
        for (; i < str.Length; i++)
        {
            int w = str[i] > 0xFF ? 2 : 1;
            if (count + w > maxCount)
            {
                break;
            }
            count += w;
        }
        return str.Substring(0, i) + suffix;
    }

    public static bool IsChinese(string str)
    {
        return !string.IsNullOrEmpty(str) && Regex.IsMatch(str, "[\u4e00-\u9fa5]");
    }

    public static bool IsNumber(string str)
    {
        return !string.IsNullOrEmpty(str) && Regex.IsMatch(str, "^[0-9]+$");
    }

    public static bool IsEmailAddress(string str)
    {
        return !string.IsNullOrEmpty(str) && Regex.IsMatch(str, @"^[\w\.\-+]+@[\w\-]+(\.[\w\-]+)+$");
    }

    /// <summary>
    /// int.Parse that gives defaultValue for text that is not a number.
    /// </summary>
    public static int PraseInt(string str, int defaultValue)
    {
        int value;
        if (int.TryParse(str, out value))
        {
            return value;
        }
        return defaultValue;
    }

    /// <summary>
    /// "1,2,3" as a list of ints; empty parts are skipped and parts that are not numbers give 0.
    /// </summary>
    public static List<int> SplitToIntList(string str, char separator = ',')
    {
        return SplitToIntList(str, new char[] { separator });
    }

    public static List<int> SplitToIntList(string str, char[] separators)
    {
        List<int> list = new List<int>();
        if (string.IsNullOrEmpty(str))
        {
            return list;
        }
        string[] parts = str.Split(separators);
        for (int i = 0; i < parts.Length; i++)
        {
            if (parts[i].Trim().Length == 0)
            {
                continue;
            }
            list.Add(PraseInt(parts[i].Trim(), 0));
        }
        return list;
    }

    public static List<int> GetIntArrayInString(string str, char separator)
    {
        return SplitToIntList(str, separator);
    }

    /// <summary>
    /// Sorts list[left..right] in place, ascending by CompareTo.
    /// </summary>
    public static void QuickSort<T>(List<T> list, int left, int right) where T : IComparable
    {
        while (left < right)
        {
            T pivot = list[(left + right) / 2];
            int i = left;
            int j = right;
            while (i <= j)
            {
                while (list[i].CompareTo(pivot) < 0) i++;
                while (list[j].CompareTo(pivot) > 0) j--;
                if (i <= j)
                {
                    T tmp = list[i];
                    list[i] = list[j];
                    list[j] = tmp;
                    i++;
                    j--;
                }
            }
            if (j - left < right - i)
            {
                QuickSort(list, left, j);
                left = i;
            }
            else
            {
                QuickSort(list, i, right);
                right = j;
            }
        }
    }

    #endregion

    #region table rows

    /// <summary>
    /// A copy of a message row that shows the text otherId instead (one piece of its otherid list);
    /// the copy has no otherid of its own. The caller gives it its ID.
    /// </summary>
    public static messageTemplateVO messageTemplateVOCopyValue(messageTemplateVO vo, string otherId)
    {
        messageTemplateVO copy = new messageTemplateVO();
        copy.ID = vo.ID;
        copy.theTrigger = vo.theTrigger;
        copy.parameter1 = vo.parameter1;
        copy.parameter2 = vo.parameter2;
        copy.parameter3 = vo.parameter3;
        copy.parameter4 = vo.parameter4;
        copy.message = otherId;
        copy.messageTriggerID = vo.messageTriggerID;
        copy.priority = vo.priority;
        copy.vip = vo.vip;
        copy.isCommonPool = vo.isCommonPool;
        copy.startVip = vo.startVip;
        copy.endVip = vo.endVip;
        copy.otherid = string.Empty;
        return copy;
    }

    /// <summary>
    /// True for the four equipment slots (weapon, helmet, armour, boots); the other hero slots hold
    /// ornaments and the artifact.
    /// </summary>
    public static bool IsEquip(EmEquipPosition pos)
    {
        return pos >= EmEquipPosition.WUQI && pos <= EmEquipPosition.XIEZI;
    }

    /// <summary>
    /// The shown info of one hero skill: its icon and level, whether it is open, and its localised
    /// name and description.
    /// </summary>
    public static HeroSkillInfo makeHeroSkillInfo(int heroId, int skillIndex, int iconId, int skillLv, bool isOpen, string nameId, string descId)
    {
        HeroSkillInfo info = new HeroSkillInfo();
        info.heroId = heroId;
        info.skillIndex = skillIndex;
        info.iconID = iconId;
        info.skillLv = skillLv;
        info.isOpen = isOpen;
        info.skillName = StormLocalization.Get(nameId);
        info.skillDesc = StormLocalization.Get(descId);
        return info;
    }

    #endregion

    #region hashing and urls

    /// <summary>
    /// The middle 16 hex digits of the MD5 of str (UTF-8).
    /// </summary>
    public static string Get16Md5Str(string str)
    {
        return Get32Md5StrNew(str).Substring(8, 16);
    }

    /// <summary>
    /// The 32 hex digits of the MD5 of str (UTF-8), upper case.
    /// </summary>
    public static string Get32Md5StrNew(string str)
    {
        using (MD5 md5 = MD5.Create())
        {
            byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(str ?? string.Empty));
            StringBuilder sb = new StringBuilder(32);
            for (int i = 0; i < hash.Length; i++)
            {
                sb.Append(hash[i].ToString("X2"));
            }
            return sb.ToString();
        }
    }

    public static string UrlEncode(string str)
    {
        return Uri.EscapeDataString(str ?? string.Empty);
    }

    /// <summary>
    /// A local path becomes a file URL the engine's WWW can read; URLs with a scheme stay as they are.
    /// </summary>
    public static string AdaptUrlForPlatform(string url)
    {
        if (string.IsNullOrEmpty(url) || url.Contains("://"))
        {
            return url;
        }
        return "file://" + url;
    }

    public static bool HaveWifi()
    {
        return Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork;
    }

    #endregion

    #region time

    private static readonly DateTime UnixEpoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

    /// <summary>
    /// Seconds since 1970-01-01 UTC.
    /// </summary>
    public static long GetTimeStamp()
    {
        return (long)(DateTime.UtcNow - UnixEpoch).TotalSeconds;
    }

    /// <summary>
    /// Milliseconds since 1970-01-01 UTC, as the server's (Java) times are kept.
    /// </summary>
    public static long GetUtcDateTimeJAVALong()
    {
        return (long)(DateTime.UtcNow - UnixEpoch).TotalMilliseconds;
    }

    /// <summary>
    /// A server time in milliseconds since 1970-01-01 UTC as a local DateTime.
    /// </summary>
    public static DateTime GetDateTimeByJAVALong(long javaTime)
    {
        return UnixEpoch.AddMilliseconds(javaTime).ToLocalTime();
    }

    public static string GetTimeStringByCSHARP(DateTime time)
    {
        return time.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Seconds as "hh:mm:ss": 3711 gives "01:01:51". Negative values show as "00:00:00".
    /// </summary>
    public static string GetTimeString(long seconds)
    {
        if (seconds < 0)
        {
            seconds = 0;
        }
        return string.Format("{0:D2}:{1:D2}:{2:D2}", seconds / 3600, seconds / 60 % 60, seconds % 60);
    }

    /// <summary>
    /// Milliseconds (what the countdowns hand their callers) as "hh:mm:ss".
    /// </summary>
    public static string GetHourMinuteSecondString(long milliseconds)
    {
        return GetTimeString(milliseconds / 1000);
    }

    /// <summary>
    /// Seconds as "mm:ss", or "hh:mm:ss" from one hour on.
    /// </summary>
    public static string GetHourMinSecond(long seconds)
    {
        if (seconds < 0)
        {
            seconds = 0;
        }
        if (seconds >= 3600)
        {
            return GetTimeString(seconds);
        }
        return string.Format("{0:D2}:{1:D2}", seconds / 60, seconds % 60);
    }

    /// <summary>
    /// A server time (milliseconds) with the chosen parts: year-month-day hour:minute:second.
    /// </summary>
    public static string GetTimeFormat(long javaTime, bool year, bool month, bool day, bool hour, bool minute, bool second)
    {
        DateTime t = GetDateTimeByJAVALong(javaTime);
        StringBuilder date = new StringBuilder();
        if (year) date.Append(t.Year.ToString("D4"));
        if (month) date.Append(date.Length > 0 ? "-" : "").Append(t.Month.ToString("D2"));
        if (day) date.Append(date.Length > 0 ? "-" : "").Append(t.Day.ToString("D2"));
        StringBuilder clock = new StringBuilder();
        if (hour) clock.Append(t.Hour.ToString("D2"));
        if (minute) clock.Append(clock.Length > 0 ? ":" : "").Append(t.Minute.ToString("D2"));
        if (second) clock.Append(clock.Length > 0 ? ":" : "").Append(t.Second.ToString("D2"));
        if (date.Length > 0 && clock.Length > 0)
        {
            return date + " " + clock;
        }
        return date.ToString() + clock.ToString();
    }

    /// <summary>
    /// A server time (milliseconds) as "yyyy.MM.dd".
    /// </summary>
    public static string GetTime(long javaTime)
    {
        return GetDateTimeByJAVALong(javaTime).ToString("yyyy.MM.dd", CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// A server time (milliseconds) as "MM-dd HH:mm".
    /// </summary>
    public static string GetTimeDesc(long javaTime)
    {
        return GetDateTimeByJAVALong(javaTime).ToString("MM-dd HH:mm", CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// The local time zone as an offset from UTC, "+08:00"; withPrefix adds "GMT" in front.
    /// </summary>
    public static string GetTimeZone(bool withPrefix)
    {
        TimeSpan offset = TimeZoneInfo.Local.GetUtcOffset(DateTime.Now);
        string utcOffset = (offset < TimeSpan.Zero ? "-" : "+") + offset.ToString(@"hh\:mm");
        return withPrefix ? "GMT" + utcOffset : utcOffset;
    }

    /// <summary>
    /// Whole days, hours or minutes passed since a server time (milliseconds).
    /// </summary>
    public static int GetTimeDurationCompareNow(long javaTime, EmTimeType type)
    {
        long passed = GetUtcDateTimeJAVALong() - javaTime;
        if (passed < 0)
        {
            passed = 0;
        }
        TimeSpan span = TimeSpan.FromMilliseconds(passed);
        switch (type)
        {
            case EmTimeType.DAY:
                return (int)span.TotalDays;
            case EmTimeType.HOUR:
                return (int)span.TotalHours;
            default:
                return (int)span.TotalMinutes;
        }
    }

    #endregion

    #region quality colours and sprite names

    private static string QualityColorCode(int quality)
    {
        if (quality < 0) quality = 0;
        if (quality >= qualityColorCodes.Length) quality = qualityColorCodes.Length - 1;
        return qualityColorCodes[quality];
    }

    /// <summary>
    /// NGUI colour code of a hero's quality (0 white, 1 green, 2 blue, 3 purple, 4 orange, 5 red).
    /// </summary>
    public static string GetHeroQualityColor(int quality)
    {
        return QualityColorCode(quality);
    }

    /// <summary>
    /// NGUI colour code of an item grade (0 white, 1 green, 2 blue, 3 purple, 4 orange, 5 red).
    /// </summary>
    public static string GetItemQualityColor(int grade)
    {
        return QualityColorCode(grade);
    }

    /// <summary>
    /// The quality colour as an engine colour.
    /// </summary>
    public static Color GetQualityColor(int grade)
    {
        string code = QualityColorCode(grade);
        int rgb = int.Parse(code.Substring(1, 6), NumberStyles.HexNumber);
        return new Color(((rgb >> 16) & 0xFF) / 255f, ((rgb >> 8) & 0xFF) / 255f, (rgb & 0xFF) / 255f, 1f);
    }

    /// <summary>
    /// White colour code when there is enough, red when not.
    /// </summary>
    public static string ItemEnoughtLabColor(bool enough)
    {
        return enough ? "[ffffff]" : "[ff3f3f]";
    }

    /// <summary>
    /// Sprite of the quality frame behind an icon; gold-edged items use the gold frame.
    /// </summary>
    public static string GetQualityBgName(int grade, bool goldEdge = false)
    {
        return "quality_bg_" + grade + (goldEdge ? "_gold" : string.Empty);
    }

    /// <summary>
    /// TextureData id of the big quality border behind a hero's picture, found by its texture
    /// name; reincarnated heroes use their own ("_zs") border. 0 (no picture) when the table has
    /// none.
    /// </summary>
    public static int GetHeroBigQualityBorderID(bool reincarnation = false)
    {
        string textureName = "hero_big_quality_border" + (reincarnation ? "_zs" : string.Empty);
        if (TextureDataDataCenter.instance == null || TextureDataDataCenter.instance.array == null)
        {
            return 0;
        }
        foreach (TextureData data in TextureDataDataCenter.instance.array)
        {
            if (data != null && data.textureName == textureName)
            {
                return data.textureID;
            }
        }
        return 0;
    }

    /// <summary>
    /// Sprite of the fragment (debris) mark; reincarnated heroes use their own mark.
    /// </summary>
    public static string GetFragmentQualityBgName(int grade = 0, bool reincarnation = false)
    {
        return "fragment_bg_" + grade + (reincarnation ? "_zs" : string.Empty);
    }

    public static string GetPetAdvanceSpriteName(int advanceLevel)
    {
        return "pet_advance_" + advanceLevel;
    }

    public static string GetBeastOrderSpriteName(int order)
    {
        return "beast_order_" + order;
    }

    /// <summary>
    /// Localised name of a hero job (the last digit of heroType).
    /// </summary>
    public static string GetHeroTypeName(int heroType)
    {
        return StormLocalization.Get("HeroType_Name_" + heroType);
    }

    /// <summary>
    /// Localised description of a hero job (the last digit of heroType).
    /// </summary>
    public static string GetHeroTypeContent(int heroType)
    {
        return StormLocalization.Get("HeroType_Content_" + heroType);
    }

    /// <summary>
    /// Sets sprite to the camp (faction) icon of camp, the "herokind0N" sprites.
    /// </summary>
    public static void GetHeroCampIconName(int camp, UISprite sprite)
    {
        if (sprite != null)
        {
            sprite.spriteName = "herokind0" + camp;
        }
    }

    /// <summary>
    /// Sets sprite to the job icon of heroType (its last digit).
    /// </summary>
    public static void GetHeroTypeIconName(int heroType, UISprite sprite)
    {
        if (sprite != null)
        {
            sprite.spriteName = "herojob0" + heroType;
        }
    }

    /// <summary>
    /// Puts the icon of an attribute in front of a label: a child sprite "attrIcon" left of it.
    /// </summary>
    public static void AddAttrIcon(UILabel label, EmHeroAttributes attr)
    {
        if (label != null)
        {
            AddAttrIcon(label.gameObject, "attr_" + attr);
        }
    }

    /// <summary>
    /// The same icon as for a label, in front of the widget on go (e.g. a number effect's label).
    /// </summary>
    public static void AddAttrIcon(GameObject go, EmHeroAttributes attr)
    {
        AddAttrIcon(go, "attr_" + attr);
    }

    /// <summary>
    /// Puts the icon named after attrKey (an attribute language key such as "EquipRefineType3")
    /// in front of the widget on go; an empty key hides it (the panels clear a row so).
    /// </summary>
    public static void AddAttrIcon(GameObject go, string attrKey)
    {
        if (go == null)
        {
            return;
        }
        Transform iconTrans = go.transform.Find("attrIcon");
        if (string.IsNullOrEmpty(attrKey))
        {
            if (iconTrans != null)
            {
                iconTrans.gameObject.SetActive(false);
            }
            return;
        }
        UISprite icon = iconTrans != null ? iconTrans.GetComponent<UISprite>() : null;
        if (icon == null)
        {
            GameObject iconGo = new GameObject("attrIcon");
            iconGo.layer = go.layer;
            iconGo.transform.parent = go.transform;
            iconGo.transform.localScale = Vector3.one;
            icon = iconGo.AddComponent<UISprite>();
        }
        UIWidget widget = go.GetComponent<UIWidget>();
        float left = widget != null ? -widget.width / 2f : 0f;
        icon.width = 24;
        icon.height = 24;
        icon.transform.localPosition = new Vector3(left - 16f, 0f, 0f);
        icon.spriteName = "icon_" + attrKey;
        icon.gameObject.SetActive(true);
    }

    #endregion

    #region transforms

    public static bool IsActive(Transform trans)
    {
        return trans != null && trans.gameObject.activeSelf;
    }

    public static void SetActive(Transform trans, bool active)
    {
        if (trans != null && trans.gameObject.activeSelf != active)
        {
            trans.gameObject.SetActive(active);
        }
    }

    public static void SetAllChildLayer(Transform trans, int layer)
    {
        if (trans == null)
        {
            return;
        }
        trans.gameObject.layer = layer;
        for (int i = 0; i < trans.childCount; i++)
        {
            SetAllChildLayer(trans.GetChild(i), layer);
        }
    }

    /// <summary>
    /// "Root/Parent/Child" path of trans, for log messages.
    /// </summary>
    public static string GetTransformPath(Transform trans)
    {
        if (trans == null)
        {
            return string.Empty;
        }
        string path = trans.name;
        for (Transform p = trans.parent; p != null; p = p.parent)
        {
            path = p.name + "/" + path;
        }
        return path;
    }

    public static Vector3 ChangeScreenPosToWorldPos(Vector3 screenPos)
    {
        Camera cam = Camera.main;
        if (cam == null)
        {
            return screenPos;
        }
        return cam.ScreenToWorldPoint(screenPos);
    }

    /// <summary>
    /// Draws a circle of radius on the ground plane around center with editor gizmos.
    /// </summary>
    public static void DrawRound(Vector3 center, int radius)
    {
        const int segments = 36;
        Vector3 last = center + new Vector3(radius, 0, 0);
        for (int i = 1; i <= segments; i++)
        {
            float a = i * Mathf.PI * 2 / segments;
            Vector3 next = center + new Vector3(Mathf.Cos(a) * radius, 0, Mathf.Sin(a) * radius);
            Gizmos.DrawLine(last, next);
            last = next;
        }
    }

    #endregion

    #region notices

    /// <summary>
    /// A notice with one OK button.
    /// </summary>
    public static void ShowNotice(string text)
    {
        ShowNotice(text, null, string.Empty, string.Empty, string.Empty, string.Empty);
    }

    /// <summary>
    /// A notice whose buttons call methods on target by name (SendMessage); an empty cancel name
    /// gives the one-button layout.
    /// </summary>
    public static void ShowNotice(string text, GameObject target, string okFunc = "", string cancelFunc = "", string okLabel = "", string cancelLabel = "")
    {
        UIPanelManagerGlobal.instance.OpenPanel(UIPanelDefine.UILogPanel, LogPanelType.type_01, text, target, okFunc ?? string.Empty, cancelFunc, okLabel ?? string.Empty, cancelLabel ?? string.Empty);
    }

    /// <summary>
    /// A confirmation with OK and Cancel; ok runs on OK.
    /// </summary>
    public static void ShowNotice(string text, Action ok)
    {
        ShowNotice(text, ok, null, LogPanelType.type_01, false, string.Empty);
    }

    public static void ShowNotice(string text, Action ok, Action cancel)
    {
        ShowNotice(text, ok, cancel, LogPanelType.type_01, false, string.Empty);
    }

    /// <summary>
    /// A confirmation with OK and Cancel in the chosen layout; isTipBtn shows the "do not remind"
    /// button of the kind tipBtnType.
    /// </summary>
    public static void ShowNotice(string text, Action ok, Action cancel, LogPanelType type, bool isTipBtn = false, string tipBtnType = "")
    {
        UILogPanel panel = UIPanelManagerGlobal.instance.OpenPanel(UIPanelDefine.UILogPanel, type, text, null, null, null) as UILogPanel;
        if (panel != null)
        {
            panel.SetClickFunc(ok, cancel);
            panel.SetIsTipBtn(isTipBtn, tipBtnType);
        }
    }

    public static void ShowNotice(string text, Action ok, Action cancel, string okLabel, string cancelLabel)
    {
        UILogPanel panel = UIPanelManagerGlobal.instance.OpenPanel(UIPanelDefine.UILogPanel, LogPanelType.type_01, text, null, null, null, okLabel, cancelLabel) as UILogPanel;
        if (panel != null)
        {
            panel.SetClickFunc(ok, cancel);
        }
    }

    /// <summary>
    /// A notice with only an OK button; ok runs on it.
    /// </summary>
    public static void ShowNoticeWithoutCancel(string text, Action ok = null)
    {
        UILogPanel panel = UIPanelManagerGlobal.instance.OpenPanel(UIPanelDefine.UILogPanel, LogPanelType.type_01, text, null, null, string.Empty) as UILogPanel;
        if (panel != null)
        {
            panel.SetClickFunc(ok, null);
        }
    }

    #endregion

    // With RoleDataCenter (datacenter) built:

    /// <summary>
    /// True when the player has cost diamonds; otherwise the "not enough diamonds" tip floats up.
    /// </summary>
    public static bool CheckUserDiamondAndShowNotice(int cost)
    {
        if (RoleDataCenter.roleInfoData.roleResBean.diamond < cost)
        {
            UIPopTipsManager.PopText(StormLocalization.Get("Id_General_InsufficientDiamond"), true, "ffffff");
            return false;
        }
        return true;
    }

    /// <summary>
    /// True when the player has cost gold; otherwise the "not enough gold" tip floats up.
    /// </summary>
    public static bool CheckUserCoinAndShowNotice(int cost)
    {
        if (RoleDataCenter.roleInfoData.roleResBean.gold < cost)
        {
            UIPopTipsManager.PopText(StormLocalization.Get("Id_General_InsufficientGold"), true, "ffffff");
            return false;
        }
        return true;
    }

    /// <summary>
    /// Opens the item tips of an item kind and id beside target, as CounterUI does.
    /// </summary>
    public static void ShowItemPoptips(int itemKind, int itemId, Transform target)
    {
        UIPanelManagerLocal.instance.OpenPanel(UIPanelDefine.ITEMPOPTIPS, itemKind, itemId, target);
    }

    /// <summary>
    /// Scales the particle systems under trans by Main.particleScaleAdjust (screens narrower than 16:9).
    /// </summary>
    public static void ScaleParticle(Transform trans)
    {
        if (trans == null || Main.particleScaleAdjust == 1f)
        {
            return;
        }
        trans.localScale = trans.localScale * Main.particleScaleAdjust;
    }

    // With HeroDataCenter (datacenter) built:

    /// <summary>
    /// The grid entry of one owned thing by its key. For EItemType.Hero the hero's template id,
    /// level, star and lock state come from HeroDataCenter; a key of no owned hero (e.g. 0) gives
    /// an entry with its type only.
    /// </summary>
    public static ItemInfo MakeItemInfo(long key, EItemType type)
    {
        ItemInfo info = new ItemInfo();
        info.key = key;
        info.itemType = (int)type;
        info.instantTween = true;
        if (type == EItemType.Hero)
        {
            info.heroKey = key;
            HeroData heroData = HeroDataCenter.GetHeroDataByHeroKey(key);
            if (heroData != null)
            {
                info.itemId = heroData.heroTmpl.heroID;
                info.itemLv = (int)heroData.heroServerData.lv;
                info.count = 1;
                info.grade = heroData.heroTmpl.star;
                info.heroType = heroData.IsLock();
            }
        }
        return info;
    }

    /// <summary>
    /// A formation of hero keys as battle line-up entries, positions 1-based in list order; keys
    /// of heroes not owned are left out (as CommonFormation builds the arena line-up).
    /// </summary>
    public static List<ArenaEmbattleInfo> MakeXYInfoToArenaEmbattleInfo(List<long> heroKeys)
    {
        List<ArenaEmbattleInfo> list = new List<ArenaEmbattleInfo>();
        if (heroKeys == null)
        {
            return list;
        }
        for (int i = 0; i < heroKeys.Count; i++)
        {
            HeroData heroData = HeroDataCenter.GetHeroDataByHeroKey(heroKeys[i]);
            if (heroData == null)
            {
                continue;
            }
            ArenaEmbattleInfo info = new ArenaEmbattleInfo();
            info.heroKey = heroKeys[i];
            info.index = i + 1;
            info.heroId = heroData.heroTmpl.heroID;
            list.Add(info);
        }
        return list;
    }

    /// <summary>The same for a line-up of placed heroes, in list order.</summary>
    public static List<ArenaEmbattleInfo> MakeXYInfoToArenaEmbattleInfo(List<HeroXYInfo> xyInfos)
    {
        return MakeXYInfoToArenaEmbattleInfo(xyInfos == null ? null : xyInfos.ConvertAll(xy => xy.key));
    }
}
