/*
 * Plays a timed unlock animation on one UI. Play sets the Prepaire stage and enables the
 * component. Update then runs the stages in order: wait, hide the soul objects and lines, fade out
 * the current texture, and reveal five souls one by one, each with a particle effect started just
 * before it. After that it shows every line, plays the final effect, makes the new texture
 * visible, and finally waits and invokes the finish callback. ChangeStatus moves between stages
 * and zeroes the shared timer, so each configured duration counts from the start of its own stage.
 * When it finishes, the component disables itself unless the callback has started a new run.
 */
using UnityEngine;
/// <summary>
/// 主要播放一段异熊激活动画
/// </summary>
public class BeastActiveAnimation : MonoBehaviour
{
    /// <summary>
    /// 当前状态
    /// </summary>
    public enum EmMyStatus
    {
        /// <summary>
        /// 无效状态
        /// </summary>
        None,
        /// <summary>
        /// 准备结段
        /// </summary>
        Prepaire,
        /// <summary>
        /// 阶段一隐藏所有符文
        /// </summary>
        HideSouls,
        /// <summary>
        /// 阶段二隐藏当前图片
        /// </summary>
        HideCurTexture,
        /// <summary>
        /// 显示符文
        /// </summary>
        ShowSouls,
        /// <summary>
        /// 显示符文线
        /// </summary>
        ShowSoulLine,
        /// <summary>
        /// 显示激活特效
        /// </summary>
        ShowBeastActiveEffect,
        /// <summary>
        /// 显示变形后图片
        /// </summary>
        ShowNewTexture,
        /// <summary>
        /// 结束大阶段
        /// </summary>
        End
    }
    /// <summary>
    /// Needs at least five elements, because the ShowSouls stage reads indices 0 to 4 whatever the
    /// array length is.
    /// </summary>
    public GameObject[] soulArray;
    public GameObject[] lineArray;
    public UITexture curTexutre;
    public UITexture newTexutre;
    /// <summary>
    /// Indexed in step with soulArray, so it also needs at least five entries.
    /// </summary>
    public UIParticleEffect[] soulShowEffect;
    public UIParticleEffect beastShowEffect;
    /// <summary>
    /// 准备时间
    /// </summary>
    public float prepaireTime;
    /// <summary>
    /// 隐藏符文时间
    /// </summary>
    public float hideSoulTime;
    /// <summary>
    /// 隐藏当前贴图时间
    /// </summary>
    public float curTextureHideTime;
    /// <summary>
    /// 显示符文的时间每个符文显示间的间隔
    /// </summary>
    public float eachSoulShowTime;
    /// <summary>
    /// 符文显示特效提前时间(这个时间前播放特效正好开始符文显示)
    /// </summary>
    public float soulEffectAdvanceTime;
    /// <summary>
    /// 符文线的显示时间
    /// </summary>
    public float soulLineShowTime;
    /// <summary>
    /// 异兽激活特效的显示时间
    /// </summary>
    public float beastEffectShowTime;
    /// <summary>
    /// 显示新贴图的时间
    /// </summary>
    public float newTextureShowTime;
    /// <summary>
    /// 结束时间
    /// </summary>
    public float endTime;
    /// <summary>
    /// 计时器
    /// </summary>
    float timer;
    /// <summary>
    /// 当前状态
    /// </summary>
    EmMyStatus myStatus;
    /// <summary>
    /// 动画播放完的回调
    /// </summary>
    VoidDelegate onAnimatinPlayFinished;
    /// <summary>
    /// 当前可视的符文数
    /// </summary>
    int visiableSoulCount = 0;
    /// <summary>
    /// 符文出现时的特效对象是否已经播放过了
    /// </summary>
    bool[] isSoulShowEffectPlayed=new bool[5];
    /// <summary>
    /// 标记动画是否开始动作
    /// </summary>
    public bool isPlaying { get { return myStatus != EmMyStatus.None; } }
    void Start() { 

    }
    void Update()
    {
        // The step is capped at 0.04 s, so a long frame does not skip stages. A 0.1 s hitch adds
        // only 0.04 to the timer, which stretches the animation in real time rather than jumping
        // ahead.
        float updateInterval = 0.04f;
        if(Time.deltaTime < 0.04f)
        {
            updateInterval = Time.deltaTime;
        }
        timer += updateInterval;
        float tempAlpha = 0;
        // None has no case, so the timer grows but nothing changes until Play sets Prepaire.
        switch (myStatus)
        {
            case EmMyStatus.Prepaire:
                if (timer >= prepaireTime)
                {
                    ChangeStatus(EmMyStatus.HideSouls);
                }
                break;
            // The hiding itself happens in ChangeStatus when this stage is entered; this stage
            // only waits hideSoulTime.
            case EmMyStatus.HideSouls://隐藏已有符文
                if (timer >= hideSoulTime)
                {
                    ChangeStatus(EmMyStatus.HideCurTexture);
                }
                break;
            case EmMyStatus.HideCurTexture://隐藏当前贴图
                tempAlpha = 0;
                if (timer < curTextureHideTime)
                {
                    // The alpha falls linearly from 1 to 0. With curTextureHideTime 0.5 and timer
                    // 0.2 it is 1 - 0.4 = 0.6. A zero duration skips this branch, so there is no
                    // division by zero.
                    tempAlpha = 1 - timer / curTextureHideTime;
                }
                else
                {
                    ChangeStatus(EmMyStatus.ShowSouls);
                }
                // On the frame the stage ends, tempAlpha stays 0, so the texture is left fully
                // transparent.
                curTexutre.alpha = tempAlpha;
                break;
            case EmMyStatus.ShowSouls://显示五个符文
                // The effect for the next soul starts early. With eachSoulShowTime 0.6 and
                // soulEffectAdvanceTime 0.2 it plays at 0.4 and the soul appears at 0.6. The flag
                // stops it from replaying on every frame between those two times.
                if(timer>=eachSoulShowTime-soulEffectAdvanceTime && !isSoulShowEffectPlayed[visiableSoulCount])
                {
                    isSoulShowEffectPlayed[visiableSoulCount] = true;
                    soulShowEffect[visiableSoulCount].Play();
                }
                if (timer >= eachSoulShowTime)
                {
                    // The post-increment shows the current soul and then moves to the next index.
                    // The timer is reset here directly, so the next interval counts from this
                    // reveal.
                    this.soulArray[visiableSoulCount++].SetActive(true);
                    timer = 0;
                }
                // The count is fixed at five, so any soulArray entries past index 4 are never
                // shown by this stage.
                if (visiableSoulCount == 5)
                {
                    ChangeStatus(EmMyStatus.ShowSoulLine);
                }
                break;
            case EmMyStatus.ShowSoulLine://显示符文线
                // All lines appear together once soulLineShowTime has passed.
                if (timer >= soulLineShowTime)
                {
                    for(int i = 0; i < lineArray.Length; i++)
                    {
                        this.lineArray[i].SetActive(true);
                    }
                    ChangeStatus(EmMyStatus.ShowBeastActiveEffect);
                }
                break;
            case EmMyStatus.ShowBeastActiveEffect://显示异兽激活特效
                if (timer >= beastEffectShowTime)
                {
                    // The effect plays at the start of the ShowNewTexture wait, so the new texture
                    // appears newTextureShowTime after the effect begins.
                    beastShowEffect.Play();
                    ChangeStatus(EmMyStatus.ShowNewTexture);
                }               
                break;
            case EmMyStatus.ShowNewTexture://显示新贴图
                if (timer >= newTextureShowTime)
                {
                    // The alpha is set straight to 1, with no fade-in.
                    newTexutre.alpha = 1;
                    ChangeStatus(EmMyStatus.End);
                }
                break;
            // The callback may call Play again; the component then stays enabled for the replay.
            case EmMyStatus.End:
                if (timer >= endTime)
                {
                    // The status becomes None before the callback runs, so a Play call made inside
                    // the callback is not overwritten, and isPlaying then reports whether a new
                    // run started.
                    ChangeStatus(EmMyStatus.None);
                    if (onAnimatinPlayFinished != null)
                    {
                        onAnimatinPlayFinished();
                    }
                    this.enabled = isPlaying;
                }
                break;
        }


    }
    /// <summary>
    /// 改变状态
    /// </summary>
    /// <param name="newStatus"></param>
    void ChangeStatus(EmMyStatus newStatus)
    {
        // Entering HideSouls deactivates every soul and the line with the same index. Lines at
        // indices past soulArray.Length are not touched here. It also resets the count so that
        // ShowSouls starts at index 0.
        if (newStatus == EmMyStatus.HideSouls)
        {
            for (int i = 0; i < soulArray.Length; i++)
            {
                this.soulArray[i].SetActive(false);
                if(i<lineArray.Length)this.lineArray[i].SetActive(false);
            }
            visiableSoulCount = 0;

        }
        myStatus = newStatus;
        // Every transition restarts the timer, which is why each public duration is measured per
        // stage.
        timer = 0;
    }
    /// <summary>
    /// 播放动画
    /// </summary>
    /// <param name="playEndCallback"></param>
    public void Play(VoidDelegate playEndCallback)
    {

        // Play does not call ChangeStatus, so the souls are hidden only later, when Prepaire ends.
        // The current texture's alpha is not restored here; the HideCurTexture stage writes it
        // from about 1 downward.
        timer = 0;
        myStatus = EmMyStatus.Prepaire;
        this.enabled = true;
        this.newTexutre.alpha = 0;
        this.onAnimatinPlayFinished = playEndCallback;
        // Clears the flags so each soul effect can play once in the new run.
        for(int i = 0; i < isSoulShowEffectPlayed.Length; i++)
        {
            this.isSoulShowEffectPlayed[i] = false;
        }

    }
    /// <summary>
    /// Replaces both textures before starting, so the alpha writes in Play and in later stages
    /// affect the given widgets.
    /// </summary>
    public void Play(VoidDelegate playEndCallback,UITexture curTex,UITexture newTex)
    {
        curTexutre = curTex;
        newTexutre = newTex;
        this.Play(playEndCallback);
    }
}
