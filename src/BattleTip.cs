/*
 * Floating combat text. ShowTips projects an actor's world position through the main camera into
 * the UI camera, records the resulting local x and y, and attaches a behaviour that Update drives
 * each frame in unscaled time. Tips are joined in a doubly linked chain through tipPrev and
 * tipNext. SetTipPrev adds a tip at the tail of a chain and pushes the earlier tips upward so they
 * do not overlap. The static spacing uses PVP values until Init selects PVE or PVP.
 */
using UnityEngine;

public class BattleTip : MonoBehaviour {
    public const int DEPTH_NUMBER = 20;
    public const int DEPTH_DEADWORD = 21;

    // PVE效果种文字间距
    public const float SHOW_PVE_INTERVAL_X = 96f;
    public const float SHOW_PVE_INTERVAL_Y_TOP = 36f;
    public const float SHOW_PVE_INTERVAL_Y_BTM = -18f;

    public const float SHOW_PVP_INTERVAL_X = 80f; // 显示范围判定左右
    public const float SHOW_PVP_INTERVAL_Y_TOP = 20f;    // 显示范围判定上
    public const float SHOW_PVP_INTERVAL_Y_BTM = -5f;    // 显示范围判定下

    public const int SHOW_DAMAGE_TYPE_MAX = 1;
    public static int showDamageType = 1;

    private static float showIntervalX = SHOW_PVP_INTERVAL_X;
    private static float showIntervalTop = SHOW_PVP_INTERVAL_Y_TOP;
    private static float showIntervalBtm = SHOW_PVP_INTERVAL_Y_BTM;

    private BehaviorType flowType;
    public UILabel tips;
    public BattleTip tipPrev;   // 上一个区域的文字
    public BattleTip tipNext;   // 下一个区域的文字
    public int tipIndex;   // 当前位置信息
    public bool canPush;

    public float screenPosX;
    public float screenPosY;

    private BattleTipBehaviorBase behavior;

    public float sizeScale;

    private static Camera _uiCamera;
    /// <summary>
    /// Fetched from UIPanelManagerLocal on first use and then cached.
    /// </summary>
    public static Camera uiCamera
    {
        get
        {
            if (_uiCamera == null)
                _uiCamera = UIPanelManagerLocal.instance.GetUICamera();
            return _uiCamera;
        }
    }

    void OnDestroy()
    {
        // Unlinking lets neighbouring tips drop their references to this destroyed one.
        behavior = null;
        Reset();
    }

    public static void Init()
    {
        if (Main.IsInPveBattle())
        {
            showIntervalX = SHOW_PVE_INTERVAL_X;
            showIntervalTop = SHOW_PVE_INTERVAL_Y_TOP;
            showIntervalBtm = SHOW_PVE_INTERVAL_Y_BTM;
        }
        else
        {
            showIntervalX = SHOW_PVP_INTERVAL_X;
            showIntervalTop = SHOW_PVP_INTERVAL_Y_TOP;
            showIntervalBtm = -5f;
        }
    }

    void Update()
    {
        // Unscaled time keeps tips moving when the game's time scale changes.
        if (flowType > BehaviorType.None && behavior != null)
            behavior.Update(Time.unscaledDeltaTime);
    }

    public bool InPushRange(BattleTip tip)
    {
        // Tests whether this tip lies inside a box around the other tip, scaled by this tip's
        // sizeScale. For example, in PVE at size 1 with the other tip at (0, 0), the box is x in
        // (-96, 96) and y in (-18, 36).
        if (canPush && screenPosX > tip.screenPosX - showIntervalX * sizeScale && screenPosX < tip.screenPosX + showIntervalX * sizeScale
            && screenPosY > tip.screenPosY + showIntervalBtm * sizeScale &&	
            screenPosY < tip.screenPosY + showIntervalTop * sizeScale)
            return true;
        return false;
    }

    public void SetTipPrev(BattleTip tip)
    {
        // Recursion moves to the last tip of the given chain, so this tip always attaches at the
        // tail.
        if (tip.tipNext != null)
        {
            SetTipPrev(tip.tipNext);
            return;
        }
        tipCounter = 0;
        tipPrev = tip;
        if (tipNext != null)
        {
            tipNext.tipPrev = null;
            tipNext = null;
        }
        if (tipPrev != null)
        {
            tipPrev.tipNext = this;
            // Pushing starts from this tip's own local position, so every earlier tip is placed
            // above it.
            tipPrev.PushTipPrev(transform.localPosition);
        }
    }

    /// <summary>
    /// Builds text in the form prev-index-next|, with 0 standing for a missing neighbour.
    /// </summary>
    public string PushErrorString(string err)
    {
        if (tipPrev != null)
            err += tipPrev.tipIndex + "-";
        else
            err += "0-";
        err += tipIndex;
        if (tipNext != null)
            err += "-" + tipNext.tipIndex + "|";
        else
            err += "-0|";
        return err;
    }

    private static int tipCounter = 0;
    public void PushTipPrev(Vector3 pos)
    {
        ++tipCounter;
        // The counter is reset by SetTipPrev, so one push walks at most 25 tips.
        if (tipCounter > 25)
        {
            return;
        }
        pos.x = transform.localPosition.x;
        pos.z = transform.localPosition.z;
        // Each tip keeps its own x and z and moves to the incoming y plus one step. For example,
        // in PVE at size 1, a new tip at y 100 puts its predecessor at 136 and the one before that
        // at 172.
        pos.y += showIntervalTop * sizeScale;
        transform.localPosition = pos;
        if(tipPrev != null)
            tipPrev.PushTipPrev(pos);
    }

    public void ShowTips(Vector3 actorPos, battleTipsType type, string text, Color color, float size = 1f)
    {
        name = text;
        sizeScale = size;
        tips.bitmapFont = BattleTipsMgr.instance.fontWhite;
        tips.color = color;
        tips.text = text;
        tips.transform.localScale = Vector3.one * sizeScale;

        // Grave tips get no behaviour and stay still at unit scale.
        if (type == battleTipsType.Grave)
            flowType = BehaviorType.None;
        else
            flowType = BehaviorType.BlowOut;
        ShowTips(actorPos);
    }

    public void ShowTips(Vector3 actorPos)
    {
        Vector3 screenPos = Camera.main.WorldToScreenPoint(actorPos);
        Vector3 worldPos = uiCamera.ScreenToWorldPoint(screenPos);
        worldPos.z = transform.parent.transform.position.z;
        transform.position = worldPos;

        screenPosX = transform.localPosition.x;
        screenPosY = transform.localPosition.y;

        if (flowType > BehaviorType.None)
        {
            // A behaviour of the same type is reused, and Init resets its state.
            if (behavior == null || behavior.type != flowType)
                behavior = BattleTipBehaviorMgr.GetBehaviour(flowType);
            behavior.Init(this);
        }
        else
        {
            behavior = null;
            transform.localScale = Vector3.one;
        }

        gameObject.SetActive(true);
    }

    public void Reset()
    {
        if (tipPrev != null)
        {
            tipPrev.tipNext = null;
            tipPrev = null;
        }
        if (tipNext != null)
        {
            tipNext.tipPrev = null;
            tipNext = null;
        }
    }

    /// <summary>
    /// Called when a behaviour finishes; it unlinks the tip and hides it.
    /// </summary>
    public void FlowEnd()
    {
        flowType = BehaviorType.None;
        Reset();
        gameObject.SetActive(false);
    }

    public void SetAlpha(float a)
    {
        tips.alpha = a;
    }

    public void ShowDeadWord(Vector3 actorPos, string text, Color color, float size = 1f)
    {
        name = text;
        flowType = BehaviorType.DeadWord;
        sizeScale = size;
        tips.bitmapFont = BattleTipsMgr.instance.fontWhite;
        tips.color = color;
        tips.text = text;
        tips.transform.localScale = Vector3.one * sizeScale;

        ShowTips(actorPos);
    }
}
