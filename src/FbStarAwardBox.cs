/*
 * Drives one star-reward chest button on the chapter map. SetStarNumAndLevelID records the star
 * threshold and ID, and derives the chest state from whether it was already claimed and from the
 * current star total. SetBoxPicAwardState swaps the closed and open images, and the two Play
 * methods start the ready or open particle effect based on that state. Clicking stores the box in
 * the static openingBox and opens the reward panel with its data, and PlayOpenEffect later plays
 * only on that stored box.
 */
using UnityEngine;

/// <summary>
/// 星级宝箱
/// </summary>
public class FbStarAwardBox : MonoBehaviour
{
    /// <summary>
    /// 星星的图片,以便设置特效的层次深度
    /// </summary>
    public UIWidget starImg;
    /// <summary>
    /// 星星数量
    /// </summary>
    public UILabel lblStarNumber;
    /// <summary>
    /// 未开启宝箱状态
    /// </summary>
    public GameObject objNotOpen;
    /// <summary>
    /// 已开启宝箱状态
    /// </summary>
    public GameObject objAlreadyOpen;
    /// <summary>
    /// 准备状态特效
    /// </summary>
    public UIParticleEffect effectReady;
    /// <summary>
    /// 开启状态特效
    /// </summary>
    public UIParticleEffect effectOpen;
    public bool isNormalWave;
    /// <summary>
    /// 标识星星奖励类型
    /// </summary>
    public EmAwardLevel awardLevel;

    /// <summary>
    /// 标识星星奖励状态
    /// </summary>
    private EmAwardState awardState;
    private EmAwardState effectAwardState;
    /// <summary>
    /// 标识星星数量
    /// </summary>
    private int starNum;
    /// <summary>
    /// Holds the last clicked box and is shared by all instances; PlayOpenEffect does nothing on
    /// any other box.
    /// </summary>
    public static FbStarAwardBox openingBox = null;
    private int levelOrChapterID;
    void Awake()
    {
        Init();
    }
    /// <summary>
    /// 初始化
    /// </summary>
    private void Init()
    {
        // Binds each effect to starImg so that it draws at the star image's depth.
        if (effectReady != null)
            effectReady.SetLayerWidget(starImg);

        if (effectOpen != null)
            effectOpen.SetLayerWidget(starImg);
        Reset();
    }
    /// <summary>
    /// 重设
    /// </summary>
    public void Reset()
    {
        // Returns to NONE, so neither Play method shows an effect until a state is set.
        awardState = EmAwardState.NONE;
        if (effectReady != null)
        {
            effectReady.Stop(false);
            effectReady.gameObject.SetActive(false);
        }
        if (effectOpen != null)
        {
            effectOpen.Stop(false);
            effectOpen.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// 设置星星数量和对应的章节ID
    /// </summary>
    /// <param name="_starNum"></param>
    /// <param name="_levelOrChapterID"></param>
    /// <param name="awardLev"></param>
    /// <param name="curTotalStarNum"></param>
    /// <param name="haveGot"></param>
    public void SetStarNumAndLevelID(int _starNum, int _levelOrChapterID, EmAwardLevel awardLev, int curTotalStarNum, bool haveGot)
    {
        // A threshold of 0 hides the chest.
        gameObject.SetActive(_starNum != 0);
        awardLevel = awardLev;
        starNum = _starNum;
        levelOrChapterID = _levelOrChapterID;
        lblStarNumber.text = starNum.ToString();
        // A claimed chest takes priority over the star count. Otherwise a total of 18 against a
        // threshold of 15 makes the chest claimable, and 12 does not.
        if (haveGot)
        {
            SetBoxPicAwardState(EmAwardState.ALREADY_GET);
        }
        else
        {
            if (curTotalStarNum >= this.starNum)
            {
                SetBoxPicAwardState(EmAwardState.CAN_GET);
            }
            else
            {
                SetBoxPicAwardState(EmAwardState.CAN_NOT_GET);
            }
        }
    }
    /// <summary>
    /// 设置宝箱状态
    /// </summary>
    /// <param name="value"></param>
    public void SetBoxPicAwardState(EmAwardState value)
    {
        // Normal-wave chests look open as soon as they are claimable, while other chests stay
        // closed until claimed. NONE changes neither image but is still stored.
        if (isNormalWave)
        {
            switch (value)
            {
                case EmAwardState.CAN_NOT_GET:
                    objNotOpen.SetActive(true);
                    objAlreadyOpen.SetActive(false);
                    break;
                case EmAwardState.CAN_GET:
                case EmAwardState.ALREADY_GET:
                    objNotOpen.SetActive(false);
                    objAlreadyOpen.SetActive(true);
                    break;
            }
        }
        else
        {
            //一万星和二万星
            switch (value)
            {
                case EmAwardState.CAN_NOT_GET:
                case EmAwardState.CAN_GET:
                    objNotOpen.SetActive(true);
                    objAlreadyOpen.SetActive(false);
                    break;
                case EmAwardState.ALREADY_GET:
                    objNotOpen.SetActive(false);
                    objAlreadyOpen.SetActive(true);
                    break;
            }
        }
        awardState = value;
    }
    /// <summary>
    /// 更新状态效果
    /// </summary>
    public void PlayCanGetEffect()
    {
        if (effectReady != null)
        {
            // The effect shows only while the chest is claimable; any other state hides and stops
            // it.
            if (awardState == EmAwardState.CAN_GET)
            {
                effectReady.gameObject.SetActive(true);
                effectReady.Play();
            }
            else
            {
                effectReady.gameObject.SetActive(false);
                effectReady.Stop(false);
            }
        }
    }
    public void PlayOpenEffect()
    {
        // Only the box clicked last, and only while it is claimable, plays the open effect.
        if (openingBox != this)
        {
            return;
        }
        if (awardState != EmAwardState.CAN_GET)
        {
            return;
        }
        if (effectReady != null)
        {
            effectReady.Stop(false);
            effectReady.gameObject.SetActive(false);
        }
        if (effectOpen != null)
        {
            effectOpen.gameObject.SetActive(true);
            effectOpen.Play();
        }
    }

    public void OnBtnOpenClicked()
    {
        openingBox = this;
        // The reward panel reads the arguments in this order: star threshold, ID, award level,
        // state, the award level again as an int (read there as the box ID), and the normal-wave
        // flag.
        UIPanelManagerLocal.instance.OpenPanel("City/FbStarAwardUIpanel", starNum, levelOrChapterID, awardLevel, awardState, (int)awardLevel, isNormalWave);
    }
}
