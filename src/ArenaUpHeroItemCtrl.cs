/*
 * Drives one slot of a hero lineup grid: it shows a hero portrait, an empty slot or a lock with
 * its unlock level, and it turns drags into position swaps. Init must run first, because it sets
 * the slot index, the lock state and the swap callback that SetData, OnClick and the drag handlers
 * read. During a drag the real portrait is hidden and a separate draggedPortrait follows the
 * mouse. On release the travelled distance is rounded to whole grid cells, and the resulting
 * target index is passed to the swap callback. Particle effects are built on first use and
 * restarted on each play.
 */
using System;
using UnityEngine;

public class ArenaUpHeroItemCtrl : MonoBehaviour
{
    public HeroPortraitCtrl heroPortait;
    public GameObject emptyBg;
    public GameObject lockMark;
    public GameObject emptyMark;
    public UILabel labelUnlockLevel;
    public GameObject selectedMark;                             // 被选中时的标记
    public HeroPortraitCtrl draggedPortrait;                    // 被拖动时的图标

    /// <summary>
    /// Number of slots per grid row; moving one row changes the slot index by this amount.
    /// </summary>
    public int columnCount = 5;

    public UILabel posNumLabel;

    /// <summary>
    /// Cell size and gap are in the parent's local units; OnDragEnd divides the drag distance by
    /// them.
    /// </summary>
    public int itemWidth;
    public int itemHeight;
    public int itemGapX;
    public int itemGapY;

    /// <summary>
    /// Target object and method name that OnClick reaches through SendMessage; no call is made
    /// unless both are set.
    /// </summary>
    public GameObject msgReceiver;
    public string msgFunction;

    public int thisIndex;
    [HideInInspector]
    public bool isLocked;
    public HeroData thisHeroData;                               // 这个位置上的英雄数据
    protected int unlockLevel;                                  // 该位置的解锁等级

    public GameObject prefabEffectSlot;
    private GameObject effectSlot;
    public GameObject prefabEffectUp;
    private GameObject effectUp;
    public UIWidget slotLayer;

    public bool showUnlockLv = true;

    public bool enableDrag = true; //是否允许拖动

    private ExhangeHeroPosDelegate onExhangeHeroPos;            // 交换英雄位置

    private Vector3 originPos;                                  // 开始拖动前图标的位置
    private Vector3 movedDist;                                  // 图标拖动移动的距离
    private Vector3 startMousePos;                              // 开始拖动时，鼠标的位置

    // 初始化。index : 本对象代表的位置，参看《格子排号规律》.xlsx ；  _lock : 该位置是否锁住
    public void Init(int index, bool _lock, ExhangeHeroPosDelegate onExhangeHeroPos)
    {
        thisIndex = index;
        isLocked = _lock;
        this.onExhangeHeroPos = onExhangeHeroPos;

        if (labelUnlockLevel != null)
            labelUnlockLevel.gameObject.SetActive(showUnlockLv);

        if (isLocked)
        {
            heroPortait.gameObject.SetActive(false);
            emptyBg.SetActive(true);
            emptyMark.SetActive(false);
            lockMark.SetActive(true);

            if (showUnlockLv)
            {
                // 计算解锁等级
                foreach (PlayerExpTemplateVO vo in PlayerExpTemplateVODataCenter.instance.array)
                {
                    // Takes the first template in array order whose pvpPlayer is at least this
                    // index. If none matches, unlockLevel keeps its previous value and the label
                    // text is not set.
                    if (vo.pvpPlayer >= thisIndex)
                    {
                        unlockLevel = vo.lv;
                        if (labelUnlockLevel != null)
                            labelUnlockLevel.text = String.Format(StormLocalization.Get("ArenaLineUp_UnlockLevel"), unlockLevel);
                        break;
                    }
                }
            }
        }
        else
        {
            lockMark.SetActive(false);
        }
    }

    // 设置这个位置上的英雄数据
    public void SetData(HeroData data)
    {
        // Locked slots never take hero data; the call is logged and ignored.
        if (isLocked)
        {
            Debug.LogError("This pos is locked");
            return;
        }
        if (data != null)
        {
            thisHeroData = data;
            emptyBg.SetActive(false);
            emptyMark.SetActive(false);
            heroPortait.gameObject.SetActive(true);
            // The portrait is drawn from the hero's skin list, template and template star.
            heroPortait.SetPortrait(data.heroServerData.skinList, data.heroTmpl, data.heroTmpl.star);
        }
        else
        {
            thisHeroData = null;
            heroPortait.gameObject.SetActive(false);
            emptyMark.SetActive(true);
            emptyBg.SetActive(true);
        }
    }

    public void Select(bool b)
    {
        selectedMark.SetActive(b);
    }

    public void OnClick()
    {
        if (isLocked)
        {
            //解锁限制提示
            if (showUnlockLv)
                UIPopTipsManager.PopText(String.Format(StormLocalization.Get("Arena_LineUpPosOpenTip"), unlockLevel), true);
            return;
        }

        if (msgReceiver != null && !String.IsNullOrEmpty(msgFunction))
        {
            // The flag is set before the message goes out, so the receiver already sees it. With
            // RequireReceiver, Unity logs an error if msgReceiver has no matching method.
            FormationPanelHeroAttributeCtrl.isSelectHero = true;
            msgReceiver.SendMessage(msgFunction, this, SendMessageOptions.RequireReceiver);
        }
    }

    void OnDragStart()
    {
        // The same three guards appear in OnDrag and OnDragEnd, so a drag that never starts also
        // never moves or ends.
        if (thisHeroData == null || isLocked || !enableDrag)
            return;

        // The start positions are stored in world space; OnDrag adds the mouse offset to
        // originPos.
        originPos = heroPortait.transform.position;
        movedDist = new Vector2();
        startMousePos = UICamera.currentCamera.ScreenToWorldPoint(Input.mousePosition);

        // The slot looks empty while the floating copy is carried around.
        emptyBg.SetActive(true);
        heroPortait.gameObject.SetActive(false);

        draggedPortrait.SetPortrait(thisHeroData.heroServerData.skinList, thisHeroData.heroTmpl, thisHeroData.heroTmpl.star);
        draggedPortrait.transform.position = originPos;
        draggedPortrait.gameObject.SetActive(true);
    }

    public void OnDrag(Vector2 relativePos)
    {
        if (!enableDrag)
            return;
        if (thisHeroData != null && !isLocked)
        {
            Transform draggedTransform = draggedPortrait.transform;
            // The offset is measured from the mouse position at drag start, so the copy keeps its
            // grab offset and does not snap to the cursor.
            movedDist = UICamera.currentCamera.ScreenToWorldPoint(Input.mousePosition) - startMousePos;
            draggedTransform.position = movedDist + originPos;
        }
    }

    void OnDragEnd()
    {
        if (thisHeroData == null || isLocked || !enableDrag)
            return;

        // MultiplyVector applies only rotation and scale, not translation, so the world offset
        // becomes a parent-local distance in the same units as itemWidth and itemGapX.
        movedDist = transform.parent.worldToLocalMatrix.MultiplyVector(movedDist);

        emptyBg.SetActive(false);
        heroPortait.gameObject.SetActive(true);
        draggedPortrait.gameObject.SetActive(false);

        // X 方向上计算位置偏离了多个格子
        int distX = (int)movedDist.x;
        // C# integer division truncates toward zero, and the remainder keeps the sign of distX.
        // With width 100 and gap 20 the pitch is 120 and ofs is 60. A distance of 190 gives 1 with
        // remainder 70, which rounds up to 2. A distance of -70 gives 0 with remainder -70, which
        // rounds down to -1. The pitch must be nonzero.
        int dragPosDiffX = distX / (itemWidth + itemGapX);
        int dragPosDiffRemToX = distX % (itemWidth + itemGapX);
        int ofs = (itemWidth + itemGapX) >> 1;
        if (dragPosDiffRemToX > ofs)
            ++dragPosDiffX;
        else if (dragPosDiffRemToX < -ofs)
            --dragPosDiffX;

        // Y 方向上计算位置偏离了多个格子
        int distY = (int)movedDist.y;
        int dragPosDiffY = distY / (itemHeight + itemGapY);
        int dragPosDiffRemToY = distY % (itemHeight + itemGapY);
        ofs = (itemHeight + itemGapY) >> 1;
        if (dragPosDiffRemToY > ofs)
            ++dragPosDiffY;
        else if (dragPosDiffRemToY < -ofs)
            --dragPosDiffY;

        // 计算新位置的pos值 (编号规则参考:《格子排号规律》.xlsx)
        int dstPos = 0;
        // A positive Y step, which is upward, subtracts whole rows. For example, with columnCount
        // 5, index 7, diffX 1 and diffY -1, the target is 7 + 1 + 5 = 13.
        if (dragPosDiffY > 0)
            dstPos = thisIndex + dragPosDiffX - dragPosDiffY * columnCount;
        else
            dstPos = thisIndex + dragPosDiffX - dragPosDiffY * columnCount;

        // 没移动则不用处理
        if (dstPos == thisIndex)
            return;

        // 新位置无效
        if (dstPos < 0)
            return;

        // 发送消息通知上级UI交换英雄位置
        if (onExhangeHeroPos != null) {
            onExhangeHeroPos(thisIndex, dstPos);
        }
    }

    private void CreateEffectSlot()
    {
        effectSlot = (GameObject)MonoBehaviour.Instantiate(prefabEffectSlot);
        effectSlot.transform.parent = this.transform;
        effectSlot.transform.localPosition = Vector3.zero;
        ParticleLayerControl particleLayerControl = effectSlot.AddComponent<ParticleLayerControl>();
        particleLayerControl.runOnlyOnce = false;
        particleLayerControl.isSupportChild = true;
        particleLayerControl.dependRenderObj = slotLayer;
        // The effect is parented at the slot origin and layered against slotLayer so it draws
        // relative to that widget.
        MUtils.ScaleParticle(effectSlot.transform);
    }

    private void CreateEffectUp()
    {
        effectUp = (GameObject)MonoBehaviour.Instantiate(prefabEffectUp);
        effectUp.transform.parent = this.transform;
        effectUp.transform.localPosition = Vector3.zero;
        ParticleLayerControl particleLayerControl = effectUp.AddComponent<ParticleLayerControl>();
        particleLayerControl.runOnlyOnce = false;
        particleLayerControl.isSupportChild = true;
        // Unlike the slot effect, this one is layered against the hero icon widget.
        particleLayerControl.dependRenderObj = heroPortait.heroIcon.GetComponent<UIWidget>();
        MUtils.ScaleParticle(effectUp.transform);
    }

    public void PlayEffectSlot()
    {
        if (effectSlot == null)
            CreateEffectSlot();
        // Turning the object off and back on restarts its particles even if it is already playing.
        effectSlot.SetActive(false);
        effectSlot.SetActive(true);
    }

    public void PlayEffectUp()
    {
        if (effectUp == null)
            CreateEffectUp();
        effectUp.SetActive(false);
        effectUp.SetActive(true);
    }

    /// <summary>
    /// Receives the dragged slot's index first, then the target index.
    /// </summary>
    public delegate void ExhangeHeroPosDelegate(int draggedPos, int targetPos);
}
