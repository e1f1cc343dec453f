using System.Collections.Generic;
using UnityEngine;
using Xunit;

// Battle: a level's paths, the walkers on them and the battle rules (tests/BattleTests.cs).
[Collection("Game")]
public class BattleTests
{
    // A level root holding the path finder and one path per list of points; the points are added
    // in reverse so the name order, not the hierarchy, must decide the walk.
    static PathfindingCenter BuildLevelPaths(params (int id, float width, Vector3[] points)[] paths)
    {
        GameObject level = new GameObject("Level");
        foreach (var p in paths)
        {
            GameObject pathObj = new GameObject("Path" + p.id);
            pathObj.transform.SetParent(level.transform);
            PathMark mark = pathObj.AddComponent<PathMark>();
            mark.pathID = p.id;
            mark.roadWidth = p.width;
            for (int i = p.points.Length - 1; i >= 0; i--)
            {
                GameObject point = new GameObject((i + 1).ToString());
                point.transform.SetParent(pathObj.transform);
                point.transform.position = p.points[i];
                point.AddComponent<PathPointMark>();
            }
        }
        return level.AddComponent<PathfindingCenter>();
    }

    [Fact]
    public void WalkerFollowsThePathPointsInNameOrderAndPassesItsEnd()
    {
        PathfindingCenter center = BuildLevelPaths((7, 100f, new[] { new Vector3(0, 0, 0), new Vector3(300, 0, 0), new Vector3(300, 0, 400) }));
        center.InitPaths();
        Assert.Equal(700f, PathfindingCenter.GetEnemyPathData(7).pathLength, 3);

        Pathfinding walker = new Pathfinding();
        walker.SetPath(7);
        Assert.Equal(new Vector3(0, 0, 0), walker.myPosition);
        int frames = 0;
        // 100 units a second at 0.25 s a frame: the corner after 12 frames, the end after 28.
        while (walker.myDistance <= walker.pathLength && frames < 100)
        {
            PlayerLoop.RunFrame(0.25f);
            walker.MoveOnPath(100f);
            frames++;
            if (frames == 13)
            {
                Assert.Equal(new Vector3(300, 0, 25), walker.myPosition);
            }
        }
        Assert.Equal(29, frames);
        Assert.Equal(new Vector3(300, 0, 400), walker.myPosition);
    }

    [Fact]
    public void HeroWayCrossingOffRoadGoesOverThePathPoints()
    {
        // Two parallel roads 400 apart joined at their right ends by a third path.
        BuildLevelPaths(
            (1, 100f, new[] { new Vector3(0, 0, 0), new Vector3(500, 0, 0) }),
            (2, 100f, new[] { new Vector3(0, 0, 400), new Vector3(500, 0, 400) }),
            (3, 100f, new[] { new Vector3(500, 0, 0), new Vector3(500, 0, 400) })).InitPaths();

        List<Vector3> way = new List<Vector3>();
        Assert.Equal(EmPathfindingError.success, PathfindingCenter.CalculatePath(new Vector3(100, 0, 0), new Vector3(100, 0, 400), way));
        Assert.True(way.Count > 1);
        Assert.Equal(new Vector3(100, 0, 400), way[way.Count - 1]);
        Assert.Contains(new Vector3(500, 0, 0), way);
        for (int i = 1; i < way.Count; i++)
        {
            Assert.False(PathfindingCenter.IsCrossRoadEdge(way[i - 1], way[i]));
        }

        Assert.Equal(EmPathfindingError.failed_outOfRoad, PathfindingCenter.CalculatePath(new Vector3(100, 0, 0), new Vector3(100, 0, 200), way));
        Assert.Equal(EmPathfindingError.success, PathfindingCenter.CalculatePath(new Vector3(100, 0, 0), new Vector3(400, 0, 20), way));
        Assert.Single(way);
    }
}
