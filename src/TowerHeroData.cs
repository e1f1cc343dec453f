/// <summary>
/// A hero that can be placed on a tower: its keys, template, name and state in the layout.
/// Moved out of LevelManagerTowerHero.cs so that the data centers that build these lists do not
/// wait for the tower scene code.
/// </summary>
public class TowerHeroData
{
    public long roleKey;
    public long xyKey;
    public bool isShouSha;
    public bool isTuiJian;
    public bool isFree;
    public HeroTemplateVO heroTemp;
    public string heroName;
    public HeroAttributeBean heroBean;
}
