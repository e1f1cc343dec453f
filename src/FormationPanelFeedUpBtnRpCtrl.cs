/*
 * Lights the hero training button's red point when the assigned lineup hero can be strengthened,
 * raised in star, advanced or awakened. It rechecks every fifth frame once an item is set.
 */
using UnityEngine;

/// <summary>
/// 布阵面板底部的英雄的培养按钮 有没有可以升级 升星 提升 红点控制类，
/// 当需要更新时调用这个类的Update()方法或直接@调用SetRedPoint方法
/// </summary>
public class FormationPanelFeedUpBtnRpCtrl : MonoBehaviour {

    public GameObject redPoint;

    ArenaUpHeroItemCtrl itemCtrl;

    // Use this for initialization
    void Start()
    {

    }

    int i;

    // Update is called once per frame
    void Update() 
    {
        if (itemCtrl == null)
            return;

        i++;
        if (i >= 5)
        {
            SetRedPoint();
            i = 0;
        }
	}

    void SetRedPoint()
    {
        if (itemCtrl == null)
            return;

        if (itemCtrl.thisHeroData == null)
        {
            // An item with no hero data hides the red point.
            redPoint.SetActive(false);
            return;
        }

        redPoint.SetActive(HeroDataCenter.CouldStrength(itemCtrl.thisHeroData)
            || HeroDataCenter.CouldUpStar(itemCtrl.thisHeroData) || HeroDataCenter.CouldAdvance(itemCtrl.thisHeroData)
            || HeroDataCenter.CouldAwaken(itemCtrl.thisHeroData));
    }

    public void SetUpHeroItemCtrl(ArenaUpHeroItemCtrl ctrl)
    {
        itemCtrl = ctrl;
        // Setting the counter to 5 forces a refresh on the next frame instead of waiting up to
        // five frames.
        i = 5;
    }
}
