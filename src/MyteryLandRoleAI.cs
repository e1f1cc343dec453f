/*
 * Plays idle or walk animations for a role model, driven from outside through Walk and Idle. Init
 * finds or adds an AnimationController. ChangeStatus records the status and plays DaiJi01 for idle
 * or PaoBu01 for walking.
 */
using UnityEngine;

public class MyteryLandRoleAI : MonoBehaviour  {
    [HideInInspector]
    public AnimationController actorAnim;
    animStatus curStatus;

    /// <summary>
    /// Walk and Idle use actorAnim, so Init, or an assigned actorAnim, must come first.
    /// </summary>
    public void Init() {
        if (actorAnim == null) {
            actorAnim = GetComponentInChildren<AnimationController>();
        }
        if (actorAnim == null) {
            actorAnim = gameObject.AddComponent<AnimationController>();
        }
        ChangeStatus(animStatus.Idle);
    }

    /// <summary>
    /// 走路
    /// </summary>
    public void Walk() {
        ChangeStatus(animStatus.Walk);
    }

    /// <summary>
    /// 标记为待机状态
    /// </summary>
    public void Idle() {
        ChangeStatus(animStatus.Idle);
    }
    
    void ChangeStatus(animStatus status) {
        curStatus = status;
        // None and unknown values only update curStatus and play nothing.
        switch (status) {
            case animStatus.None:
                break;
            case animStatus.Idle:
                EnterIdle();
                break;
            case animStatus.Walk:
                EnterWalk();
                break;
            default:
                break;
        }
    }

    void EnterIdle() {
        actorAnim.PlayAni(AniType.DaiJi01, 1);
    }

    void EnterWalk() {
        actorAnim.PlayAni(AniType.PaoBu01, 1);
    }

    void HideWarning() {
        Debug.Log(curStatus);
    }
    public enum animStatus {
        None = 0,
        Idle,
        Walk,
    }
}
