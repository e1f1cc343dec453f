/// <summary>
/// Interactive object placed in a scene, with trigger rules, effects and a skill.
/// </summary>
[System.Serializable]
public class SceneInteractiveTemplateVO {
    public int sceneID;
    public string name;
    public int showID;
    public int BeginIsAbled;//tab onlyBegin
    public int triggerType;//TriggerType{1-ondebut 2-Temporary}
    public int triggerCondition;//if triggerType==1 0-PlayerAndEnemy 1-OnlyPlayer 2-OnlytiggyType^if triggerType==2  param[0]
    public int castRange;//param[1]
    public int triggerTimes;//param[2]
    public int cooldown;//param[3]
    public int effectLastTime;//param[4]
    public int useEffect;//param[5]
    public int effect1; //param[6]
    public int effect2; //param[7]
    public int skillId;//参数8

    /// <summary>
    /// dialogueID follows skillId but has no param index, unlike the fields above it.
    /// </summary>
    public int dialogueID;
}
