/*
 * Builds the lineup's hero items once. The prefab instance itself becomes item 0, and copies fill
 * the list up to the maximum formation size. Each item gets a name, a 1-based position label,
 * per-position red-point keys and a guide id. The list is then handed to the lineup control and
 * the grid is repositioned.
 */
using UnityEngine;
using System.Collections.Generic;

public class FormationPanelLineUpCtrlCreator : MonoBehaviour
{
    public FormationPanel formaitonPanel;
    public FormationPanelLineupCtrl lineUpCtrl;
    public ArenaUpHeroItemCtrl itemPrefab;
    public UIGrid gridCtrl;

    bool hasCreated;

    public void Create()
    {
        // The guard stops repeated calls from duplicating items or registering red points again.
        if (hasCreated)
        {
            return;
        }
        hasCreated = true;

        int size = StaticDataCenter.maxFormationSize;
        List<ArenaUpHeroItemCtrl> itemList = new List<ArenaUpHeroItemCtrl>(size);

        itemList.Add(itemPrefab);

        for (int i=1; i<size; i++)
        {
            ArenaUpHeroItemCtrl item = GameObject.Instantiate(itemPrefab) as ArenaUpHeroItemCtrl;
            // Copies are parented under this object with their local scale, rotation and position
            // reset, so the grid can lay them out.
            item.transform.parent = this.transform;
            item.transform.localScale = Vector3.one;
            item.transform.localRotation = Quaternion.identity;
            item.transform.localPosition = Vector3.zero;
            itemList.Add(item);
        }

        for (int i=0; i<itemList.Count; i++)
        {
            itemList[i].name = "item " + i;
            itemList[i].posNumLabel.text = (i + 1).ToString();

            UIRedPoint[] redpoints = itemList[i].GetComponents<UIRedPoint>();
            if (redpoints.Length > 0)
            {
                // Each key is the red-point type name followed by the 1-based position, such as
                // FormationHeroHasBetterEquip3 for index 2. Whenever any components exist, at
                // least six must be present, in this order.
                redpoints[0].eventkey = EmRedPointType.FormationHeroCouldStrength + (i + 1).ToString();
                redpoints[1].eventkey = EmRedPointType.FormationHeroCouldUpgrade + (i + 1).ToString();
                redpoints[2].eventkey = EmRedPointType.FormationHeroCouldAdvance + (i + 1).ToString();
                redpoints[3].eventkey = EmRedPointType.FormationCouldSendHero + (i + 1).ToString();
                redpoints[4].eventkey = EmRedPointType.FormationHeroHasBetterEquip + (i + 1).ToString();
                redpoints[5].eventkey = EmRedPointType.FormationHeroCouldAwaken + (i + 1).ToString();

                redpoints[0].Register();
                redpoints[1].Register();
                redpoints[2].Register();
                redpoints[3].Register();
                redpoints[4].Register();
                redpoints[5].Register();
            }

            GuideMountPointCtrl guide = itemList[i].GetComponent<GuideMountPointCtrl>();
            if (guide != null)
            {
                // Guide ids run consecutively from a fixed base. Only indices that fit in
                // guideMountPointArray are stored in it.
                guide.id = i + 70080101;
                if (i < formaitonPanel.guideMountPointArray.Length)
                {
                    formaitonPanel.guideMountPointArray[i] = guide;
                }
            }

            itemList[i].gameObject.SetActive(true);
        }

        lineUpCtrl.arenaUpHeroItemList = itemList;
        gridCtrl.Reposition();
    }
}
