using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The battle's world-following layer: a marker at each path entrance enemies are about to come
/// from, with the countdown to the next wave; a marker at each end point; skill names over actors;
/// taking down heroes' skill icons; and the total damage of a skill. The battle code reaches it through
/// instance, set by Init while the battle panel is up.
/// </summary>
public class UIBattleDynamicPanel : MonoBehaviour
{
    public static UIBattleDynamicPanel instance;

    public UIMonsterSpawnCtrl spawnCtrlTemplate;
    public UIEndPointSpawnCtrl endPointCtrlTemplate;
    public UIFollowMainCam skillNameFollow;
    public UILabel skillNameLabel;
    public float skillNameShowTime = 2f;
    public BattleTipSkill battleTipSkill;

    List<UIMonsterSpawnCtrl> spawnCtrls = new List<UIMonsterSpawnCtrl>();
    List<UIEndPointSpawnCtrl> endPointCtrls = new List<UIEndPointSpawnCtrl>();

    public void Init()
    {
        instance = this;
        spawnCtrlTemplate.gameObject.SetActive(false);
        endPointCtrlTemplate.gameObject.SetActive(false);
        if (skillNameFollow != null)
        {
            skillNameFollow.gameObject.SetActive(false);
        }
    }

    void OnDestroy()
    {
        if (instance == this)
        {
            instance = null;
        }
    }

    /// <summary>Shows a marker at the entrance of each path of the coming wave.</summary>
    public void ShowSpawnEnemy(List<int> pathIDs)
    {
        HideSpawnCD();
        List<PathEntranceMark> entrances = LevelInfo.GetInstance().pathEntranceMarkList;
        int used = 0;
        for (int i = 0; i < entrances.Count; i++)
        {
            if (!pathIDs.Contains(entrances[i].id))
            {
                continue;
            }
            if (used >= spawnCtrls.Count)
            {
                spawnCtrls.Add(spawnCtrlTemplate.Clone());
            }
            spawnCtrls[used].SetEntrance(entrances[i]);
            used++;
        }
    }

    /// <summary>time and duration in milliseconds: the markers' fill drains as the wave nears.</summary>
    public void ShowSpawnCD(int time, int duration)
    {
        for (int i = 0; i < spawnCtrls.Count; i++)
        {
            if (spawnCtrls[i].entranceID >= 0 && spawnCtrls[i].gameObject.activeSelf)
            {
                spawnCtrls[i].ShowSpawnCD(time, duration);
            }
        }
    }

    public void HideSpawnCD()
    {
        for (int i = 0; i < spawnCtrls.Count; i++)
        {
            spawnCtrls[i].gameObject.SetActive(false);
        }
    }

    public void ShowEndPointSpawn(List<EndPointMark> endMarkList)
    {
        for (int i = 0; i < endMarkList.Count; i++)
        {
            if (i >= endPointCtrls.Count)
            {
                endPointCtrls.Add(endPointCtrlTemplate.Clone());
            }
            endPointCtrls[i].SetEntrance(endMarkList[i]);
        }
    }

    public void ShowSkillName(Transform owner, string skillName, float yOffset)
    {
        if (skillNameFollow == null)
        {
            return;
        }
        skillNameLabel.text = skillName;
        skillNameFollow.SetFollow(owner, 0f, yOffset);
        skillNameFollow.SetDeactiveTime(skillNameShowTime);
        skillNameFollow.gameObject.SetActive(true);
    }

    /// <summary>Takes down the skill icons that follow actor.</summary>
    public void HideHeroSkillIcon(ActorAIBase actor)
    {
        foreach (UIHeroSkillIcon icon in GetComponentsInChildren<UIHeroSkillIcon>(true))
        {
            if (icon.actorFollow == actor)
            {
                icon.Clear();
            }
        }
    }

    public void ShowBattleTips(int damage, Vector3 pos)
    {
        battleTipSkill.ShowTotalDamage(damage, pos);
    }
}
