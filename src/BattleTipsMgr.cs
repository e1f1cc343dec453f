/*
 * Manages pooled floating combat text. The Show* methods pick text, color and size, then
 * ShowFontTip takes an object from the number-tip pool, displays it, and ArrangeTipsPosition links
 * it to an earlier overlapping tip. Dead words use a separate pool capped at DEADWORD_MAX, with a
 * per-frame limit. Both pools move each acquired tip to the end of its list, so list order runs
 * from oldest to newest acquisition. Awake publishes the static instance and OnDestroy clears it.
 */
using UnityEngine;
using System.Collections.Generic;

public class BattleTipsMgr : MonoBehaviour
{
    /// <summary>
    /// Upper limit on dead-word objects. Once this many exist and all are active, no new dead word
    /// is shown.
    /// </summary>
    public const int DEADWORD_MAX = 3;
    public const float PVP_SIZE = 0.9f;
    public const float PVE_INTERRUPT_SIZE = 1f;
    public const float PVE_SIZE = 0.8f;
    public const float PVE_RES_SIZE = 0.5f;
    public const float PVE_SCORE_SIZE = 1f;
    public const float PVE_DEADWORD_SIZE = 1f;

    public static BattleTipsMgr instance = null;

    public static Color colorWhite = new Color(1f, 1f, 1f, 1f);
    public static Color colorRed   = new Color(1f, 0.165f, 0.165f, 1f);
    public static Color colorYellow = new Color(1f, 0.827f, 0.137f, 1f);
    public static Color colorGreen  = new Color(0.4f, 1f, 0.165f, 1f);

    public GameObject tipPrefab;
    public UIFont fontWhite;

    /// <summary>
    /// Number tips, plus grave countdowns from ShowRebornTime. This pool has no size cap.
    /// </summary>
    private List<BattleTip> tipList = new List<BattleTip>();
    private List<BattleTip> wordList = new List<BattleTip>();
    private int tipIndex = 0;
    /// <summary>
    /// Frame of the last dead-word request, used by GetDeadWordObject to refuse a second request in
    /// the same frame.
    /// </summary>
    public int deadWordlastFrame = 0;

    void Awake()
    {
        instance = this;
        BattleTip.Init();
    }

    void OnDestroy()
    {
        ClearTipObjects();
        instance = null;
    }

    // =============================================================================
    // 死亡提示相关
    // =============================================================================

    public void ShowDeadWord(Vector3 p_pos)
    {
        // The int overload of Random.Range excludes its maximum, so the word is one of "t1" to
        // "t7".
        int newIndex = Random.Range(1, 8);
        string newWord = "t" + newIndex.ToString();
        BattleTip battleTip = GetDeadWordObject();
        if (battleTip != null)
        {
            battleTip.ShowDeadWord(p_pos, newWord, colorWhite, PVE_DEADWORD_SIZE);
        }
    }

    public GameObject ShowRebornTime(Vector3 p_pos, int rebornTime, GameObject tipGo)
    {
        if (tipGo == null)
        {
            // When the caller passes no object, one is taken from the number-tip pool. The
            // returned object should be passed back on later calls so the same tip is updated.
            tipGo = GetNumTipObject().gameObject;
        }

        BattleTip battleTip = tipGo.GetComponent<BattleTip>();
        tipGo.name = "grave " + rebornTime;
        battleTip.ShowTips(p_pos, battleTipsType.Grave, rebornTime.ToString(), colorWhite, PVE_DEADWORD_SIZE);
        // Grave countdowns are excluded from push arrangement and are not passed to
        // ArrangeTipsPosition.
        battleTip.canPush = false;

        return tipGo;
    }

    public void HideRebornTime(GameObject tipGo)
    {
        tipGo.SetActive(false);
    }

    // =============================================================================
    // 伤害提示相关
    // =============================================================================

    public void ShowCastInterrupt(Vector3 p_pos)
    {
        // Uses a fixed size of 1 instead of the battle-mode default that ShowFontTip would pick.
        ShowFontTip(p_pos, battleTipsType.CastInterrupt, "Cast+", "s", colorWhite, PVE_INTERRUPT_SIZE);
    }

    public void ShowDamage(Vector3 p_pos, long damageNum)
    {
        if (Main.IsInPvpBattle())
        {
            ShowFontTip(p_pos, battleTipsType.Damage, "Damage+", damageNum.ToString(), colorRed);
        }
        else
        {
            ShowFontTip(p_pos, battleTipsType.Damage, "Damage+", damageNum.ToString(), colorWhite);
        }
    }

    public void ShowDamageSkill(Vector3 p_pos, long damageNum)
    {
        if (Main.IsInPvpBattle())
        {
            ShowFontTip(p_pos, battleTipsType.Damage, "Skill+", damageNum.ToString(), colorRed);
        }
        else
        {
            ShowFontTip(p_pos, battleTipsType.Damage, "Skill+", damageNum.ToString(), colorYellow);   
        }
    }

    public void ShowCure(Vector3 p_pos, long damageNum)
    {
        ShowFontTip(p_pos, battleTipsType.Cure, "Cure+", "+" + damageNum.ToString(), colorGreen);
    }

    public void ShowDodge(Vector3 p_pos)
    {
        ShowFontTip(p_pos, battleTipsType.Dodge, "Dodge+", "d", colorWhite);
    }

    public void ShowCrit(Vector3 p_pos, long damageNum)
    {
        string s;
        if (BattleTip.showDamageType > 0)
        {
            // When showDamageType is above 0, the amount is appended, so 1200 gives "c1200".
            // Otherwise the text is only "c".
            s = "c" + damageNum;
        }
        else
        {
            s = "c";
        }
        ShowFontTip(p_pos, battleTipsType.Crit, "Crit+", s, colorYellow);
    }

    public void ShowCritAndBlock(Vector3 p_pos, long damageNum)
    {
        string s;
        if (BattleTip.showDamageType > 0)
        {
            s = "p c" + damageNum;
        }
        else
        {
            s = "p c";
        }
        ShowFontTip(p_pos, battleTipsType.Crit, "Crit+", s, colorYellow);
    }

    public void ShowCritSkill(Vector3 p_pos, long damageNum = 0)
    {
        string s;
        if (BattleTip.showDamageType > 0)
        {
            s = "c" + damageNum;
        }
        else
        {
            s = "c";
        }
        ShowFontTip(p_pos, battleTipsType.Crit, "Crit+", s, colorYellow);
    }

    public void ShowParry(Vector3 p_pos, long damageNum)
    {
        string s;
        if (BattleTip.showDamageType > 0)
        {
            s = "p" + damageNum;
        }
        else
        {
            s = "p";
        }
        ShowFontTip(p_pos, battleTipsType.Block, "Parry+", s, colorWhite);
    }
    public void ShowParrySkill(Vector3 p_pos, long damageNum, bool isPVP = false)
    {
        string s;
        if (BattleTip.showDamageType > 0)
        {
            s = "p" + damageNum;
        }
        else
        {
            s = "p";
        }
        ShowFontTip(p_pos, battleTipsType.Block, "Parry+", s, colorWhite);
    }
    public void ShowResource(Vector3 p_pos, int value)
    {
        if (value > 0)
        {
            // A positive value gets an explicit plus sign, for example 5 gives "y+5". Zero or a
            // negative value takes the else branch, so 0 gives "y0" and -3 gives "y-3".
            ShowFontTip(p_pos, battleTipsType.Res, "Res+", "y+" + value.ToString(), colorWhite, PVE_RES_SIZE);
        }
        else
        {
            ShowFontTip(p_pos, battleTipsType.Res, "Res-", "y" + value.ToString(), colorWhite, PVE_RES_SIZE);   
        }
    }

    public void ShowScore(Vector3 p_pos, int value)
    {
        if (value > 0)
        {
            // Zero is not positive, so it is shown in red as "0".
            ShowFontTip(p_pos, battleTipsType.Score, "Score+", "+" + value.ToString(), colorGreen, PVE_SCORE_SIZE);
        }
        else
        {
            ShowFontTip(p_pos, battleTipsType.Score, "Score-", value.ToString(), colorRed, PVE_SCORE_SIZE);
        }
    }

    // =============================================================================
    // 伤害提示的位置管理
    // =============================================================================
	private void ShowFontTip(Vector3 p_pos, battleTipsType type, string name, string damage, Color color, float size = 0)
	{
        BattleTip newTip = GetNumTipObject();
        // A size of 0 means "use the default": 0.8 in PvE battles and 0.9 otherwise.
        if (size == 0)
        {
            size = (Main.IsInPveBattle()) ? PVE_SIZE : PVP_SIZE;
        }

		newTip.ShowTips(p_pos, type, damage, color, size);
		// Set after ShowTips and before arranging, so this tip can take part in push checks
		// against later tips.
		newTip.canPush = true;
        ArrangeTipsPosition(newTip);
	}

    public void PrintErrorTips(BattleTip tip)
    {
        string message = "PushTipError: ";
        // Walks from the newest tip to the oldest, skipping inactive ones. The tip passed in is
        // marked with "*" before its entry.
        for (int i = tipList.Count - 1; i >= 0; i--)
        {
            if (tipList[i].gameObject.activeSelf)
            {
                if (tip == tipList[i])
                    message += "*";
                message = tipList[i].PushErrorString(message);
            }
        }

        Debug.LogError(message);
    }

    // 对于每个新出现的跳字，检测其与存在的跳字是否可能冲突。
    // 如果会则将其位置进行移动，以避免显示时会重合在一起。
    public void ArrangeTipsPosition(BattleTip newTip)
    {
        // The last entry is newTip itself, placed there by GetNumTipObject. The loop stops at the
        // first match, so the newest active tip that overlaps becomes its predecessor.
        for (int i = tipList.Count - 2; i >= 0; i--)   //tips已从小到大排序，从倒数第二个开始遍历
        {
            if (tipList[i].gameObject.activeSelf && tipList[i].InPushRange(newTip))
            {
                newTip.SetTipPrev(tipList[i]);
                break;
            }
        }
    }

    /// <summary>
    /// 从预先生成的对象池中获取一个死亡提示的对象
    /// </summary>
	public BattleTip GetDeadWordObject()
    {
        // A second request in the same frame returns null and moves the stored frame back one. A
        // third request in that frame then succeeds, so requests within one frame alternate
        // between success and refusal.
        if (deadWordlastFrame == Time.frameCount)
        {
            deadWordlastFrame -= 1;
            return null;
        }

        deadWordlastFrame = Time.frameCount;
        BattleTip newTip = null;
        for (int i = 0; i < wordList.Count; i++)
        {
            if (!wordList[i].gameObject.activeSelf)
            {
                newTip = wordList[i];
                // Removed here and re-added at the end below, so the reused tip becomes the newest
                // entry.
                wordList.RemoveAt(i);
                break;
            }
        }
        if (newTip == null)
        {
            // Only objects already created count toward the cap. When all of them are active, the
            // request fails instead of creating another.
            if (wordList.Count >= DEADWORD_MAX)
            {
                return null;
            }

            newTip = CreateBattleTipObject();
            // Dead words get depth 21, one above the number tips' depth of 20.
            newTip.tips.depth = 21;
        }
        wordList.Add(newTip);

        return newTip;
    }

    /// <summary>
    /// 从预先生成的对象池中获取一个伤害跳字的对象
    /// </summary>
    public BattleTip GetNumTipObject()
    {
        //获取一个不可见的对象
        BattleTip newTip = null;
        // Reuses the first inactive tip and moves it to the end of the list, which keeps
        // ArrangeTipsPosition's newest-last order.
        for (int i = 0; i < tipList.Count; i++)
        {
            if (!tipList[i].gameObject.activeSelf)
            {
                newTip = tipList[i];
                tipList.RemoveAt(i);
                break;
            }
        }

        // 如果没有空闲的跳字可用，则创建一个新的对象加入预支的池中
        if (newTip == null)
        {
            newTip = CreateBattleTipObject();
            newTip.tips.depth = 20;
        }

        tipList.Add(newTip);

        return newTip;
    }

    public BattleTip CreateBattleTipObject()
    {
        GameObject newObject;
        BattleTip battleTip;
        // Without a prefab, a bare object is built with a BattleTip added and the manager's layer.
        // With a prefab, the BattleTip component is taken from the instantiated copy.
        if (tipPrefab == null)
        {
            newObject = new GameObject();
            battleTip = newObject.AddComponent<BattleTip>();
            newObject.layer = gameObject.layer;
        }
        else
        {
            newObject = (GameObject)Instantiate(tipPrefab);
            battleTip = newObject.GetComponent<BattleTip>();
        }
        // Increments for each created tip across both pools, so the first tip gets 1.
        tipIndex += 1;
        battleTip.tipIndex = tipIndex;
        newObject.transform.parent = transform;
        newObject.transform.localScale = Vector3.one;
        newObject.transform.localPosition = Vector3.zero;

        return battleTip;
    }

    public void HideTipObjects()
    {
        for (int i = 0; i < tipList.Count; i++)
        {
            tipList[i].FlowEnd();
        }
        for (int i = 0; i < wordList.Count; i++)
        {
            wordList[i].FlowEnd();
        }
    }

    public void ClearTipObjects()
    {
        // Only the lists are emptied, so these objects are no longer reachable through the pools.
        // UnloadUnusedAssets then frees assets that are no longer referenced.
        wordList.Clear();
        tipList.Clear();
        Resources.UnloadUnusedAssets();
    }

}
