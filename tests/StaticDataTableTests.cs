/*
 * Fills an ActiveTemplateVO table's row array from CreateArray, runs Init, then reads the rows
 * back through the static GetTemplateVO rather than through the instance.
 */
using UnityEngine;
using Xunit;

// Job: a static data table answers lookups by id once filled and initialised.
[Collection("Game")]
public class StaticDataTableTests
{
    [Fact]
    public void TemplateTableAnswersLookupsAndKeepsTheFirstOfADuplicateId()
    {
        ActiveTemplateVODataCenter table = new GameObject("ActiveTemplateVODataCenter").AddComponent<ActiveTemplateVODataCenter>();
        object[] rows = table.CreateArray(3);
        rows[0] = new ActiveTemplateVO { id = 7, activeNum1 = 10 };
        rows[1] = new ActiveTemplateVO { id = 9, activeNum1 = 20 };
        rows[2] = new ActiveTemplateVO { id = 7, activeNum1 = 30 };
        table.Init();

        Assert.Equal(20, ActiveTemplateVODataCenter.GetTemplateVO(9).activeNum1);
        Assert.Null(ActiveTemplateVODataCenter.GetTemplateVO(8, false));
        // Id 7 sits at rows 0 and 2, and the lookup returns 10, so the first row with an id is
        // kept.
        Assert.Equal(10, ActiveTemplateVODataCenter.GetTemplateVO(7).activeNum1);
    }
}
