/*
 * Panel that introduces a new monster. On open, it optionally hides one GameObject passed in as
 * the only argument. It then looks up the level manager's new monster template, shows its model
 * and fills in its name and traits. Closing releases the displayed model. OnClick resumes the game
 * before closing.
 */
using UnityEngine;

public class BattleTutorialMonster : UIPanelCtrlBase
{
    public UILabel monsterName;         //怪物名字
    public UILabel monsterSpecials;     //怪物特性

    protected override void _OnOpen(params object[] obj)
    {
        // Only a single argument that is a GameObject gets hidden. Any other argument shape is
        // ignored.
        if (obj.Length == 1)
        {
            GameObject go = obj[0] as GameObject;
            if (go != null)
            {
                go.SetActive(false);
            }
        }
        //设置怪物信息
        ShowTutorial();
    }

    protected override void _OnClose()
    {
        base._OnClose();
        DisplayModelManager.Release();
    }

    public void ShowTutorial()
    {
        MonsterTemplateVO monsterTemplateVO = MonsterTemplateVODataCenter.GetTemplateVO(LevelManagerBattle.instance.newMonsterId, true);
        // A missing template leaves the labels unchanged and shows no model.
        if (monsterTemplateVO == null)
            return;

        // showScale is a percentage, so 150 gives a scale of 1.5. A value of 0 is treated as a
        // scale of 1.0.
        ModelDisplayInfo.SetMonsterInfo(monsterTemplateVO.showY, monsterTemplateVO.showDirection, monsterTemplateVO.showScale == 0 ? 1.0f : monsterTemplateVO.showScale / 100.0f);
        DisplayModelManager.ShowModel(monsterTemplateVO.model, false, EmModelDisplayType.MonsterModelDisplayInfo, null, false, 0, true);
        monsterName.text = StormLocalization.Get(monsterTemplateVO.nameID);
        monsterSpecials.text = StormLocalization.Get(monsterTemplateVO.special);
    }

    public void OnClick()
    {
        Main.Resume();
        CloseClick();
    }
}
