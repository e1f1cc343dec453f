/*
 * Draws one bracket node of two contestants from up to two rounds of ContestBattleInfo. Round one
 * fills both role cards and marks the winner's side line. Round two upgrades the line colors when
 * the same uid wins again. Each group of bracket lines gets a sprite from lineColorSpriteName,
 * where index 0 is gray, 1 is gray-blue and 2 is yellow. SetData also shows an end mark for each
 * round that has a battle record and stores the battle ids, which the two view handlers use to
 * request that round's report.
 */
using UnityEngine;
using System.Collections.Generic;

public class CompetitionFightCouple : MonoBehaviour
{
    #region UI

    /// <summary>
    /// Indexed 0 to 2 by the color indexes that SetData computes.
    /// </summary>
    public static string[] lineColorSpriteName = new string[] { "line_Competition_gray", "line_Competition_grayblue", "line_Competition_yellow" };

    public CompetitionRoleCtrl[] roleCtrls;
    public GameObject[] endMark;
    public UISprite[] lineArray1;
    public UISprite[] lineArray2;
    public UISprite[] lineArray3;

    public UILabel lblSessions;

    /// <summary>
    /// Set by SetData, to 0 when the round entry is null; the view handlers act only on values
    /// above 0.
    /// </summary>
    private long battleinfoid_R1;
    private long battleinfoid_R2;

    #endregion

    #region Logic

    /// <summary>
    /// 设置线段颜色
    /// </summary>
    /// <param name="lineArray"></param>
    /// <param name="lineSpritename"></param>
    public static void SetLinesColor(UISprite[] lineArray, string lineSpritename)
    {
        for (int i = 0; i < lineArray.Length; i++)
        {
            lineArray[i].spriteName = lineSpritename;
        }
    }

    /// <summary>
    /// 设置单个节点信息(两两对打)
    /// </summary>
    /// <param name="infos"></param>
    public void SetData(List<ContestBattleInfo> infos)
    {
        //颜色状态替换
        int lineColorIndex1 = 0;
        int lineColorIndex2 = 0;
        int lineColorIndex3 = 0;

        //第一轮
        if (infos.Count > 0)
        {
            ContestBattleInfo contestBattleInfo1 = infos[0];
            int winner = -1;
            for (int i = 0; i < 2; i++)
            {
                int result = -1;
                if (contestBattleInfo1 != null)
                {
                    // Gives -1 while winuid is 0 (no winner yet), 1 if this role's roleKey equals
                    // winuid, otherwise 0.
                    result = (contestBattleInfo1.winuid == 0) ? -1 : (contestBattleInfo1.contestRoleList[i].roleKey == contestBattleInfo1.winuid ? 1 : 0);
                }
                roleCtrls[i].SetData(contestBattleInfo1 == null ? null : contestBattleInfo1.contestRoleList[i], result, 0);
                if (result == 1)
                {
                    winner = i;
                }
            }
            SetLinesColor(lineArray3, lineColorSpriteName[0]);
            // The winning side's line group gets index 1 and the other stays 0; with no winner
            // both stay 0.
            if (winner == -1)
            {
                lineColorIndex1 = 0;
                lineColorIndex2 = 0;
            }
            else if (winner == 0)
            {
                lineColorIndex1 = 1;
                lineColorIndex2 = 0;
            }
            else
            {
                lineColorIndex1 = 0;
                lineColorIndex2 = 1;
            }

            //第二轮
            if (infos.Count > 1)
            {
                ContestBattleInfo contestBattleInfo2 = infos[1];
                // A null second-round entry still gives the final line group index 1.
                if (contestBattleInfo2 == null)
                {
                    lineColorIndex3 = 1;
                }
                else
                {
                    if (contestBattleInfo2.winuid > 0)
                    {
                        // When the same uid wins both rounds, that side's index 1 becomes 2 and
                        // the final line turns yellow. For example, role 0 winning twice gives
                        // lineArray1 2, lineArray2 0 and lineArray3 2. A different second-round
                        // winner gives only the final line index 1.
                        if (contestBattleInfo1 != null && contestBattleInfo1.winuid == contestBattleInfo2.winuid)
                        {
                            lineColorIndex1 = lineColorIndex1 == 1 ? 2 : lineColorIndex1;
                            lineColorIndex2 = lineColorIndex2 == 1 ? 2 : lineColorIndex2;
                            lineColorIndex3 = 2;
                        }
                        else
                        {
                            lineColorIndex3 = 1;
                        }
                    }
                }
            }
        }
        else
        {
            for (int i = 0; i < 2; i++)
            {
                roleCtrls[i].SetData(null, -1, 0);
            }
        }

        // Applied after both rounds are resolved; with an empty list all three groups use index 0.
        SetLinesColor(lineArray1, lineColorSpriteName[lineColorIndex1]);
        SetLinesColor(lineArray2, lineColorSpriteName[lineColorIndex2]);
        SetLinesColor(lineArray3, lineColorSpriteName[lineColorIndex3]);
        //战斗数据
        if (infos.Count > 0)
        {
            // The end mark shows only for a non-null round whose battleinfoid is above 0.
            endMark[0].SetActive(infos[0] == null ? false : infos[0].battleinfoid > 0 );
            battleinfoid_R1 = infos[0] == null ? 0 : infos[0].battleinfoid;

            if (infos.Count > 1)
            {
                endMark[1].SetActive(infos[1] == null ? false : infos[1].battleinfoid > 0);
                // battleinfoid_R2 is assigned only when a second entry exists.
                battleinfoid_R2 = infos[1] == null ? 0 : infos[1].battleinfoid;
            }
            else {
                endMark[1].SetActive(false);
            }
        }
        else
        {
            endMark[0].SetActive(false);
            endMark[1].SetActive(false);
        }
    }

    /// <summary>
    /// 设置线段颜色
    /// </summary>
    /// <param name="isLeft"></param>
    private void SetLineColor(bool isLeft)
    {
        // Tints lineArray1 by position: when isLeft, the first three sprites are white and the
        // rest gray, and otherwise the other way round.
        int max = lineArray1.Length;
        for (int i = 0; i < max; i++)
        {
            if (isLeft)
            {
                if (i < 3)
                {
                    lineArray1[i].color = Color.white;
                }
                else
                {
                    lineArray1[i].color = Color.gray;
                }
            }
            else
            {
                if (i < 3)
                {
                    lineArray1[i].color = Color.gray;
                }
                else
                {
                    lineArray1[i].color = Color.white;
                }
            }
        }
    }
    #endregion

    #region Handler

    public void ClickView_R1()
    {
        // Sets the shared isInPvpRecordShow flag before sending the report request for the
        // round-one battle id.
        if (battleinfoid_R1 > 0)
        {
            CompetitionDataCenter.isInPvpRecordShow = true;
            PvpCGMessage.CG_PVP_Battle_Report(battleinfoid_R1,true);
            TDDebug.LogCompetition("-------ClickView------"+battleinfoid_R1, DebugLevel.Info);
        }
    }

    public void ClickView_R2()
    {
        // Same flow as ClickView_R1, using the round-two battle id.
        if (battleinfoid_R2 > 0)
        {
            CompetitionDataCenter.isInPvpRecordShow = true;
            PvpCGMessage.CG_PVP_Battle_Report(battleinfoid_R2,true);
            TDDebug.LogCompetition("-------ClickView------"+battleinfoid_R2, DebugLevel.Info);
        }
    }

    #endregion
}
