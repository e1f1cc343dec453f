/// <summary>
/// Trigger condition with a parameter, a story ID and a coefficient.
/// </summary>
[System.Serializable]
public class SkillTriggerTemplateVO {
    /** 编号 */
    public int triggerId;
    /** 触发条件 */
    public int condition;
    /** 参数 */
    public int parameter;
    /** 触发剧情 */
    public int storyId;
    /** 系数 **/
    public int increase;
}
