/// <summary>
/// Anniversary boss per stage. It has the same stat set as WorldBossTemplateVO, with long hp, plus
/// four face buffs, a speech library, a UI model and a cast height.
/// </summary>
[System.Serializable]
public class anniversaryBossTemplateVO {
    //编号
    public int ID;
    //选BOSS
    public int theBoss;
    //阶段
    public int stage;
    //英雄等级
    public int bossLv;
    //heroId
    public int heroId;
    //名字

    public string bossName;
    //名字LangID


    public string bossNameId;
    //模型
    public int model;
    //头像
    public int headPortrait;
    //攻击力
    public int attack;
    //生命
    public long hp;
    //大招
    public int skill1;
    //命中
    public int hit;
    //闪避
    public int dodge;
    //暴击
    public int crit;
    //暴击值
    public int critDamage;
    //韧性
    public int tenacity;
    //格挡概率
    public int block;
    //格挡值
    public int blockValue;
    //风暴概率
    public int storm;
    //区分英雄 1 和 怪物 2
    public int bosstype;
    //drop
    public int dropId;
    //缩放
    public int scale;
    //buff_01
    public int faceID1;
    //buff_02
    public int faceID2;
    //buff_03
    public int faceID3;
    //buff_04
    public int faceID4;
    //对话库ID
    public int speakLibraryID;
    //UIModel
    public int uiModel;
    //施法高度
    public int high;
}
