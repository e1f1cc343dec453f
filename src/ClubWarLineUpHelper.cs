using UnityEngine;

/// <summary>
/// 公会战布阵辅助
/// </summary>
[ExecuteInEditMode]
public class ClubWarLineUpHelper : MonoBehaviour
{
#if UNITY_EDITOR

    /// <summary>
    /// 根据ClubWarLineUpPanel中的需要
    /// 添加效果
    /// </summary>
    public void AddEffects()
    {
        ClubWarLineUpPanel panel = GetComponent<ClubWarLineUpPanel>();
        panel.confirmDlg = transform.Find("Support/MessageDlg").gameObject;
    }

#endif
}
