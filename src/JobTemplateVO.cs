using System;

/// <summary>
/// 军团职位数据VO
/// </summary>
[Serializable]
public class JobTemplateVO
{
    public int jobID;
    public string jobName;
    public string nameID;

    /// <summary>
    /// One row per legion job; each int below governs one action for holders of that job.
    /// </summary>
    public int demise; //转让
    public int replace; //弹劾
    public int declaration;//官言
    public int expel;//开除
    public int exit;//退团
    public int notice;//军团公告
    public int setup;//军团设置
    public int changeName;//改名
    public int agree;//同意
    public int refuse;//拒绝
    public int updateName;//军团升级改名
    public int chooseCopy;//选择军团副本

    public int changeHero;//更换军团英雄
    public int appoint;//任命副团长
    public int demotion;//副团长下级

    public int dissolution;//解散军团

    public int replacetime;
}
