using UnityEngine;
using Xunit;

// Jobs: the hero screens show the heroes the server's replies hand the hero data center
// (tests/FeatureHeroTests.cs).
[Collection("Game")]
public class FeatureHeroTests
{
    /// <summary>The prefab of a panel path (no file here: a blank one carrying the panel class T).</summary>
    internal static T PanelPrefab<T>(string panelID) where T : UIPanelCtrlBase
    {
        return Resources.Load<T>(UIPanelDefine.PathPanelPrefab + panelID);
    }

    /// <summary>Opens a panel through the panel manager and runs a frame.</summary>
    internal static T Open<T>(string panelID, params object[] args) where T : UIPanelCtrlBase
    {
        T panel = (T)UIPanelManagerLocal.instance.OpenPanel(panelID, args);
        PlayerLoop.RunFrame();
        return panel;
    }

    /// <summary>Gives the prefab object the named child its panel looks up by name.</summary>
    internal static GameObject Child(GameObject parent, string name)
    {
        Transform found = parent.transform.Find(name);
        if (found != null)
        {
            return found.gameObject;
        }
        GameObject child = new GameObject(name);
        child.transform.SetParent(parent.transform, false);
        return child;
    }

    /// <summary>Puts a panel prefab's grid inside a scroll view with a clipping panel of that height.</summary>
    internal static void InScrollView(Component grid, float height)
    {
        if (NGUITools.FindInParents<UIScrollView>(grid.gameObject) != null)
        {
            return;
        }
        GameObject view = new GameObject(grid.name + "ScrollView");
        view.transform.SetParent(grid.transform.parent, false);
        UIPanel clip = view.AddComponent<UIPanel>();
        clip.clipping = UIDrawCall.Clipping.SoftClip;
        clip.SetRect(0f, 0f, height, height);
        view.AddComponent<UIScrollView>();
        grid.transform.SetParent(view.transform, false);
    }

    /// <summary>Gives each star row of the prefab the star sprite it shows the grade with.</summary>
    internal static void WithStars(GameObject prefab)
    {
        foreach (HeroStarQualityCtrl row in prefab.GetComponentsInChildren<HeroStarQualityCtrl>(true))
        {
            if (row.stars.Length == 0)
            {
                row.stars = new[] { Child(row.gameObject, "star") };
                row.stars[0].AddComponent<UISprite>();
            }
        }
    }

    /// <summary>An item prefab carrying the item class T, its references holding blank children.</summary>
    internal static GameObject Prefab<T>() where T : Component
    {
        return Resources.Load<T>(typeof(T).Name).gameObject;
    }

    // Job: a hero's level-up request is answered with the hero list; the data center keeps the
    // heroes and the hero panel lists them.
    [Fact]
    public void TheHeroListReplyFillsTheDataCenterAndTheHeroPanelListsIt()
    {
        ServerReplies.Start();
        HeroDataCenter.Clear();
        ServerReplies.Table<HeroTemplateVODataCenter>(new HeroTemplateVO { heroID = 101, nameType = "hero_101", star = 3 },
            new HeroTemplateVO { heroID = 102, nameType = "hero_102", star = 4 });

        ServerReplies.Table<formulaTemplateVODataCenter>();
        // The formation's red dot reads the open slots of the role's level.
        RoleDataCenter.roleInfoData.roleInfoBean.lv = 10;
        ServerReplies.Table<PlayerExpTemplateVODataCenter>(new PlayerExpTemplateVO { lv = 10, pvpPlayer = 4 });

        HeroDataCenter.EatDrug(5001, false);
        short serial = ServerReplies.Sent(NetMessageType.CG_LevelUp_HeroInfo);
        GC_HeroDetailedList_Show_Msg reply = new GC_HeroDetailedList_Show_Msg();
        reply.showHeroDetailedList.Add(new HeroAttributeBean { key = 5001, heroId = 101, lv = 7, fightPower = 300, finishFateIds = "" });
        reply.showHeroDetailedList.Add(new HeroAttributeBean { key = 5002, heroId = 102, lv = 3, fightPower = 900, finishFateIds = "" });
        ServerReplies.Answer(serial, NetMessageType.GC_HeroDetailedList_Show, reply.Write);

        Assert.Equal(7, (int)HeroDataCenter.GetHeroDataByHeroKey(5001).heroServerData.lv);
        Assert.Equal(2, HeroDataCenter.GetHeroListCount());

        UIHeroPanel panel = Open<UIHeroPanel>(UIPanelDefine.HeroPanel);

        Assert.Equal(2, panel.heroListGrid.itemObjList.Count);
        HeroListItemCtrl first = panel.heroListGrid.itemObjList[0].GetComponent<HeroListItemCtrl>();
        Assert.Equal("3", first.labelLevel.text);
        Assert.Equal("900", first.powerValue.text);
    }
}
