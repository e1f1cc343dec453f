/// <summary>
/// 对话框类型
/// 1 waveOpenDlg：关卡剧情（开始）
/// 2 startBattleDlg：关卡战斗场  预设阵型其
/// 3 battlingDlg：关卡战斗场 战斗中
/// 4 battleWinDlg：胜利接口（结束）  战斗胜利
/// 5 enterBattleDlg：对应怪入场 
/// 6 animEndDlg：动画终了部分
/// </summary>
public enum EmDialogueType
{
    /// <summary>
    /// 无
    /// </summary>
    NONE=0,
    /// <summary>
    /// 进入关卡的标志
    /// </summary>
    waveOpenDlg = 1,
    /// <summary>
    /// 进入战斗场景
    /// </summary>
    startBattleDlg = 2,
    /// <summary>
    /// 战场对话
    /// </summary>
    battlingDlg = 3,
    /// <summary>
    /// 战斗胜利
    /// </summary>
    battleWinDlg = 4,
    /// <summary>
    /// 对应怪物入场
    /// </summary>
    enterBattleDlg = 5,
    /// <summary>
    /// 动画终了
    /// </summary>
    animEndDlg = 6,

    /// <summary>
    /// The values below are DialogueTemplateVO.dialogueType, the way DialoguePanel shows a line,
    /// not the moment it is played.
    /// </summary>
    NormalDialog = 1,
    LargeTextDialog = 2,
    WordByWordDialog = 3,
    ShakingMiddleTextShawDialogNoBg = 4,
    MiddleTextShawDialogWithoutBg = 5
}

/// <summary>
/// 剧情分支类型
/// </summary>
public enum EmDialogueChoiceType
{
    /// <summary>
    /// Choice values 1 to 3 are fixed; 0 is not a choice.
    /// </summary>
    otherDlg = 1,
    enterWave = 2,
    finishCurDlg = 3
}
