/*
 * Fold animation for a hero list. showPercent runs from 0 (closed) to 100 (open) and sets, by
 * linear interpolation, the background height, the fold button's y, and the list panel's clip
 * offset and region. A click flips the direction. Update then moves the percent by 3 per frame
 * until it reaches an end, so a full open takes 34 frames.
 */
using UnityEngine;

public class PvpHeroListEffect : MonoBehaviour
{
    public UISprite sprListFoldBtn = null;
    public UISprite sprListBg = null;
    public UIPanel panelList = null;

    public bool isShow = false;
    public bool updateAnim = false;       // 是否更新动画
    public int showPercent = 0;
    public const int BG_CLOSE_H = 50;
    public const int BG_OPEN_H = 320;     // BG最大值
    public const int BTN_CLOSE_Y = -60;
    public const int BTN_OPEN_Y = -330;   // BTN最大值

    public const int PANEL_CLOSE_OFFSET = 0;
    public const int PANEL_OPEN_OFFSET = -50;

    public const int PANEL_CLOSE_CENTER = 0;
    public const int PANEL_OPEN_CENTER = -130;
    public const int PANEL_CLOSE_SIZE = 0;
    public const int PANEL_OPEN_SIZE = 260;

    public const int SHOW_PERCENT_SPEED = 3;

    private Vector3 btnLocalPos = new Vector3();
    private Vector2 panelClipOffset = new Vector2();
    private Vector4 panelClipRegion = new Vector4();

    void Start()
    {
        Init();
    }

    public void Init()
    {
        // Captures the current values so that ShowList rewrites only their y and clip height and
        // keeps the rest.
        btnLocalPos = sprListFoldBtn.transform.localPosition;
        panelClipOffset = panelList.clipOffset;
        panelClipRegion = panelList.baseClipRegion;
        ShowList(0);
        isShow = false;
        updateAnim = false;
        sprListFoldBtn.flip = UIBasicSprite.Flip.Nothing;
    }

    public void ShowList(int percent)
    {
        showPercent = percent;

        if (showPercent >= 100)
        {
            showPercent = 100;
            updateAnim = false;
        }
        else if (showPercent <= 0)
        {
            showPercent = 0;
            updateAnim = false;
            // When fully closed the list and background are hidden; OnBtnClicked shows them again
            // before it opens.
            panelList.gameObject.SetActive(false);
            sprListBg.gameObject.SetActive(false);
        }

        // 更新值
        sprListBg.height = BG_CLOSE_H + (BG_OPEN_H - BG_CLOSE_H) * showPercent / 100;
        // Integer math truncates: at 50% the background is 50+270*50/100 = 185 and the button y is
        // -60+(-270)*50/100 = -195.
        btnLocalPos.y = BTN_CLOSE_Y + (BTN_OPEN_Y - BTN_CLOSE_Y) * showPercent / 100;
        sprListFoldBtn.transform.localPosition = btnLocalPos;

        panelClipOffset.y = PANEL_OPEN_OFFSET * showPercent / 100;
        panelClipOffset.y -= panelList.transform.localPosition.y;
        panelList.clipOffset = panelClipOffset;
        panelClipRegion.y = PANEL_OPEN_CENTER * showPercent / 100;
        panelClipRegion.w = PANEL_OPEN_SIZE * showPercent / 100;
        panelList.baseClipRegion = panelClipRegion;
    }

    /// <summary>
    /// 按钮触发
    /// </summary>
    public void OnBtnClicked()
    {
        isShow = !isShow;
        // A click during the animation reverses it from the current percent.
        updateAnim = true;
        sprListFoldBtn.flip = isShow == true ? UIBasicSprite.Flip.Vertically : UIBasicSprite.Flip.Nothing;
        panelList.gameObject.SetActive(true);
        sprListBg.gameObject.SetActive(true); 
    }

    void Update()
    {
        if (updateAnim)
        {
            if (isShow)
            {
                // Steps past 100 or below 0 are clamped in ShowList, which also stops the
                // animation.
                ShowList(showPercent + SHOW_PERCENT_SPEED);
            }
            else
            {
                ShowList(showPercent - SHOW_PERCENT_SPEED);
            }
        }
    }
}
