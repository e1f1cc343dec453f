
/// <summary>
/// Holds one hero's display stats: id, template, level, fight power, step level and combat
/// attributes. The parameterless constructor leaves every field at its default. The full
/// constructor copies each argument into its same-named field, but attackSpe comes last in the
/// parameter list, not beside magicResistance where it sits among the fields, so callers must pass
/// attack speed in the final position. HeroStaticShowPanel uses HeroTempl for the model and StepLv
/// for skill unlock checks.
/// </summary>
public class HeroStaticData
{
    public int HeroId;
    public HeroTemplateVO HeroTempl;

    public int Lv;
    public long FightPower;
    public int StepLv;
    public int hp;
    public int tdAttack;
    public int attack;
    public int armor;
    public int magicResistance;
    public int attackSpe;//攻击速度加成
    public int hit;
    public int dodge;
    public int crit;
    public int critDamage;

    public int tenacity;
    public int block;
    public int storm;
    public int realDamage;
    public int realAvoid;

    public HeroStaticData()
    {
    }

    public HeroStaticData(int heroId, HeroTemplateVO heroTempl, int lv, long fightPower, int stepLv, int hp, int tdAttack, int attack, int armor, int magicResistance, 
        int hit, int dodge, int crit, int critDamage, int tenacity, int block, int storm, int realDamage, int realAvoid, int attackSpe)
    {
        this.HeroId = heroId;
        this.HeroTempl = heroTempl;

        this.Lv = lv;
        this.FightPower = fightPower;
        this.StepLv = stepLv;
        this.hp = hp;
        this.tdAttack = tdAttack;
        this.attack = attack;
        this.armor = armor;
        this.magicResistance = magicResistance;
        this.attackSpe = attackSpe;
        this.hit = hit;
        this.dodge = dodge;
        this.crit = crit;
        this.critDamage = critDamage;

        this.tenacity = tenacity;
        this.block = block;
        this.storm = storm;

        this.realDamage = realDamage;
        this.realAvoid = realAvoid;
    }
}
