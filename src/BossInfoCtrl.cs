/*
 * Drives a multi-bar boss health display. A total HP fraction is split across bossHpNum stacked
 * bars, each colored in turn from spriteColor, with the next lower bar shown behind. InitBossHp
 * must run first for each boss: it reads the sprite layout once and starts a fill-up that Update
 * plays over BOSS_HP_INIT_DURATION seconds. SetBossHp then sets the real fraction, and a
 * half-transparent trail drains from the old fraction to the new one at SHALLOW_SPEED per second.
 * After ReadyToHide, the object deactivates once the trail reaches zero health.
 */
using UnityEngine;

public class BossInfoCtrl : MonoBehaviour
{
    #region Public Field
    /// <summary>
    /// BOSS血条刷新时间
    /// </summary>
    public const float BOSS_HP_INIT_DURATION = 3f;
    /// <summary>
    /// 血条下落速度, (血量比)/S
    /// </summary>
    public const float SHALLOW_SPEED = 0.2f;
    /// <summary>
    /// 血条前景
    /// </summary>
    public UISprite foreground;
    /// <summary>
    /// 血条背景
    /// </summary>
    public UISprite foregroundBack;
    /// <summary>
    /// 扣血组件，显示扣血状态
    /// </summary>
    public UISprite foregroundShallow;
    /// <summary>
    /// Boss Icon
    /// </summary>
    public UIImageCtrl bossIcon;
    /// <summary>
    /// Boss名字
    /// </summary>
    public UILabel bossName;
    /// <summary>
    /// 剩余血条个数
    /// </summary>
    public UILabel lastNumLabel;
    /// <summary>
    /// 血条前景宽度
    /// </summary>
    public int foregroundWidth = 370;
    /// <summary>
    /// 血条最小宽度
    /// </summary>
    private int foregroundWidthMin = 370;
    /// <summary>
    /// 血条特效
    /// </summary>
    public GameObject lightEffect;
    #endregion
    /// <summary>
    /// Lets Init read layout values from the foreground sprite only on the first InitBossHp call.
    /// </summary>
    private bool isInit = true;
    /// <summary>
    /// x坐标
    /// </summary>
    private float foregroundX;
    /// <summary>
    /// 血条总个数
    /// </summary>
    private int bossHpNum = 1;
    /// <summary>
    /// 血条扣血效果是否有效
    /// </summary>
    private bool animate = false;
    /// <summary>
    /// 进入准备下一个boss状态，等效果播完就关闭显示
    /// </summary>
    private bool toHide;
    /// <summary>
    /// 血条是否是补充图
    /// </summary>
    private bool isFillBloodSprite = false;

    /// <summary>
    /// bossHpPercent is the shown fraction of total HP, from 0 to 1; bossHpPercentShallow is the
    /// trailing fraction, which stays above it while the trail animates.
    /// </summary>
    private float bossHpPercent;
    private float bossHpPercentShallow;
    private float bossMaxHp;
    private float bossCurHp;
    /// <summary>
    /// Boss HP刷新特效计时器
    /// </summary>
    private float animateInitTimer = 0f;
    /// <summary>
    /// Bar colors, picked by bar index modulo 3.
    /// </summary>
    public static Color[] spriteColor = new Color[] { new Color(223/255f, 0/255f, 0/255f),
                                                       new Color(229/255f, 117/255f, 9/255f),
                                                       new Color(118/255f, 172/255f, 0/255f) };

    /// <summary>
    /// 清除数据
    /// </summary>
    public void RemoveData()
    {
        // Stops the fill-up and sets the shown fraction to 0; the trail then matches it and is
        // hidden.
        animateInitTimer = 0f;
        bossHpPercent = 0f;
        EnableBossHpShallow(false);
    }
    private void Init()
    {
        if (isInit)
        {
            isInit = false;
            // The public foregroundWidth default is replaced by the sprite's real width.
            // foregroundX is the point the light effect is measured from.
            foregroundX = foreground.transform.localPosition.x;
            foregroundWidth = foreground.width;
            foregroundWidthMin = foreground.minWidth;
            
            // Filled sprites are sized through fillAmount, and all others by changing their width.
            isFillBloodSprite = (foreground.type == UIBasicSprite.Type.Filled);
        }
    }
    /// <summary>
    /// 准备下一个boss
    /// </summary>
    public void ReadyToHide()
    {
        toHide = true;
    }
    private void Update()
    {
        if (animate)
        {
            // Example: a drop from 0.8 to 0.5 drains over (0.8 - 0.5) / 0.2 = 1.5 seconds.
            bossHpPercentShallow -= SHALLOW_SPEED * Time.deltaTime;
            if (bossHpPercentShallow <= bossHpPercent)
            {
                // Hiding waits for the trail to finish, and happens only if the boss is at zero.
                if (toHide && (bossHpPercent <= 0))
                {
                    gameObject.SetActive(false);
                }
                EnableBossHpShallow(false);
            }
            else
            {
                ShowBossHpShallow();
            }
        }

        if (animateInitTimer > 0f)
        {
            animateInitTimer -= Time.deltaTime;
            //Boss 血量逐渐刷新, 3秒从0到100%
            bossHpPercent = ((BOSS_HP_INIT_DURATION - animateInitTimer) / BOSS_HP_INIT_DURATION);
            // If the rising fill passes the boss's real HP, it snaps to the real fraction and the
            // animation ends, so a damaged boss never shows more health than it has.
            float curHp = bossMaxHp * bossHpPercent;
            if (curHp > bossCurHp)
            {
                bossHpPercent = (bossCurHp / bossMaxHp);
                animateInitTimer = 0f;
            }
            ShowBossHp();
            if (animateInitTimer <= 0f)
            {
                animateInitTimer = 0f;
                lightEffect.SetActive(false);
            }
            else
            {
                // While filling, the light effect sits at the filled edge: foregroundX plus
                // fillAmount times width for filled sprites, or plus the current width otherwise.
                if (isFillBloodSprite)
                {
                    lightEffect.transform.localPosition = new Vector3((foregroundX + foreground.fillAmount * foregroundWidth), 0f, 0f);
                }
                else
                {
                    lightEffect.transform.localPosition = new Vector3((foregroundX + foreground.width), 0f, 0f);
                }
            }
        }
    }
    private void EnableBossHpShallow(bool enable)
    {
        animate = enable;
        if (!enable)
        {
            // Turning the trail off aligns it with the current fraction, so the next drop trails
            // from here.
            bossHpPercentShallow = bossHpPercent;
            ShowBossHpShallow();
        }
        foregroundShallow.gameObject.SetActive(enable);
    }
    private void ShowBossHpShallow()
    {
        // Same bar split as ShowBossHp, but a negative bar index is clamped to 0 without hiding
        // the trail sprite.
        float curValue = bossHpNum * bossHpPercentShallow;
        int barIndex = (int)curValue;
        curValue -= barIndex;
        if(curValue == 0)
        {
            curValue = 1;
            --barIndex;
        }
        if (barIndex < 0)
        {
            barIndex = 0;
        }
        foregroundShallow.color = spriteColor[barIndex % spriteColor.Length];
        foregroundShallow.alpha = 0.5f;
        UpdateSliderWidth(foregroundShallow, curValue);
    }
    private void UpdateSliderWidth(UISprite spr, float value)
    {
        if (isFillBloodSprite)
        {
            spr.fillAmount = value;
        }
        else
        {
            // Example: width 370 at value 0.5 gives 185. At or below the sprite's minimum width
            // the type becomes Simple; above it, Sliced.
            int newWidth = (int)(foregroundWidth * value);
            if (newWidth <= foregroundWidthMin)
            {
                spr.type = UIBasicSprite.Type.Simple;
            }
            else
            {
                spr.type = UIBasicSprite.Type.Sliced;
            }
            spr.width = newWidth;
        }
    }

    private void ShowBossHp()
    {
        // With 3 bars at 0.5: 1.5 gives bar index 1, filled half. At exactly 2/3, 2.0 gives
        // fraction 0, which is treated as bar 1 full, not bar 2 empty. At 0%, barIndex is -1 and the
        // foreground is hidden.
        float curValue = bossHpNum * bossHpPercent;
        int barIndex = (int)curValue;
        curValue -= barIndex;
        if (curValue == 0)
        {
            curValue = 1;
            --barIndex;
        }
        if (barIndex < 0)
        {
            foreground.gameObject.SetActive(false);
            barIndex = 0;
        }
        else
        {
            foreground.gameObject.SetActive(true);
        }

        if(lastNumLabel!=null)
        {
            lastNumLabel.gameObject.SetActive(barIndex!=0);
            // Shows the number of bars left, for example barIndex 1 gives "x2". It is hidden on the
            // last bar.
            lastNumLabel.text = "x" + (barIndex + 1);
        }
        foreground.color = spriteColor[barIndex % spriteColor.Length];
        UpdateSliderWidth(foreground, curValue);
        // The back sprite takes the next lower bar's color, so draining the top bar reveals it. On
        // the last bar nothing lies beneath, so it is hidden.
        if (barIndex > 0)
        {
            foregroundBack.gameObject.SetActive(true);
            foregroundBack.color = spriteColor[(barIndex - 1) % spriteColor.Length];
        }
        else
        {
            foregroundBack.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// The shown fraction comes from info.hpPer1; curHp and maxHp are used only by the fill-up
    /// clamp in Update. A fraction below the trail starts draining; otherwise the trail snaps to
    /// it.
    /// </summary>
    public void SetBossHp(ActorInfo info)
    {
        bossCurHp = info.curHp;
        bossMaxHp = info.maxHp;
        bossHpPercent = info.hpPer1;
        ShowBossHp();

        if (bossHpPercentShallow <= bossHpPercent)
        {
            EnableBossHpShallow(false);
        }
        else if (bossHpPercentShallow > bossHpPercent)
        {
            EnableBossHpShallow(true);
        }
    }

    /// <summary>
    /// Sets the bar count and name, clears ReadyToHide, and starts the fill-up from an empty bar
    /// with the light effect on. bossCurHp starts at full, so the fill runs to 100% unless
    /// SetBossHp lowers it first.
    /// </summary>
    public void InitBossHp(int maxHp, int barCount, string name, int iconId)
    {
        Init();
        toHide = false;
        bossCurHp = bossMaxHp = maxHp;
        bossHpNum = barCount;
        bossHpPercentShallow = 0f;
        EnableBossHpShallow(false);
        if (lastNumLabel != null)
        {
            lastNumLabel.text = "x1";
        }
        bossName.text = StormLocalization.Get(name);

        animateInitTimer = 3f;
        UpdateSliderWidth(foreground, 0);
        lightEffect.SetActive(true);
    }
}
