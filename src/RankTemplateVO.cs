/// <summary>
/// Leaderboard definition: name, name key, priority, type and tag. rankNameID is a string, not an
/// int.
/// </summary>
[System.Serializable]
public class RankTemplateVO {
        /// <summary>
        /// 排行榜ID
        /// </summary>
        public int rankID;
        /// <summary>
        /// 名称
        /// </summary>
        public string rankName;
        /// <summary>
        /// 战力
        /// </summary>
        public string rankNameID;
        /// <summary>
        /// 优先级
        /// </summary>
        public int priority;
        /// <summary>
        /// 排行榜类型
        /// </summary>
        public int rankType;
        /// <summary>
        /// 排行榜标签
        /// </summary>
        public int rankTAG;
}
