using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class PoolTests
{
    [Fact]
    public void PoolReusesItsObjectsAndMakesNewOnesWhenEmpty()
    {
        var cubes = Scenes.BuildInGame();
        Assert.Equal(4, cubes.InBuffer);
        Assert.All(cubes, c => Assert.False(c.gameObject.activeSelf));
        Assert.All(cubes, c => Assert.Equal("Cubes", c.transform.parent.name));

        var taken = new List<CubeScript>();
        bool isNew = false;
        for (int i = 0; i < 5; i++)
            taken.Add(cubes.Get(out isNew));
        Assert.True(isNew);
        Assert.All(taken, c => Assert.True(c.gameObject.activeSelf));

        cubes.Virtualize(taken[0]);
        cubes.Virtualize(taken[0]);
        Assert.Equal(1, cubes.InBuffer);
        Assert.False(taken[0].gameObject.activeSelf);
        Assert.Same(taken[0], cubes.Get(out isNew));
        Assert.False(isNew);
    }

    [Fact]
    public void ScriptModeTurnsOffOnlyTheScriptOfTheAdoptedChildren()
    {
        EngineLoop.Clear();
        var parent = new GameObject("Cubes");
        for (int i = 0; i < 2; i++)
            new GameObject("Cube").AddComponent<CubeScript>().transform.parent = parent.transform;
        var first = parent.transform.Cast<Transform>().First().GetComponent<CubeScript>();
        var pool = new GameObjectPool<CubeScript>(first, parent.transform, DisableMode.Script);
        Assert.Equal(2, pool.InBuffer);
        Assert.All(pool, c => Assert.False(c.enabled));
        var cube = pool.Get();
        Assert.True(cube.enabled);
        cube.Hide();
        Assert.False(cube.enabled);
        Assert.True(cube.gameObject.activeSelf);
        Assert.Equal(2, pool.InBuffer);
    }

    [Theory]
    [InlineData(1)]
    [InlineData(2)]
    public void CollectedPointsFloatUpAndFeedTheDisplayedScore(int partitions)
    {
        Scenes.BuildInGame();
        FrameScheduler.Instance.FramePartitions = partitions;
        var points = PointsPoolManager.Current;
        var topBar = HUDManagerScript.Current.TopBar.ScaleTween;
        topBar.tweenFactor = 1f;
        points.OnPointCollected(120);
        points.OnPointCollected(80);
        Assert.True(points.SpawnLeft);
        Assert.Equal(new[] { "+120", "+80" }, points.GetComponentsInChildren<GainedPointPoolObject>().Select(l => l.Label.text));

        Frames.Run(50, 0.05f);
        FrameScheduler.Instance.FramePartitions = 1;
        Assert.Equal(200, ScoreManager.Current.DisplayedScore);
        Assert.Empty(points.GetComponentsInChildren<GainedPointPoolObject>());
        Assert.Equal(10, points.pool.InBuffer);
        Assert.Equal(0f, topBar.tweenFactor);
    }

    [Fact]
    public void WithANormTheLabelCarriesTheRiseOfTheRoundedNormalisedScore()
    {
        Scenes.BuildInGame();
        var score = ScoreManager.Current;
        var points = PointsPoolManager.Current;
        score.NormValue = 1000;
        score.Score = 1234;
        points.OnPointCollected(1234);
        score.Score = 1236;
        points.OnPointCollected(2);
        var label = points.GetComponentsInChildren<GainedPointPoolObject>().Single();
        Assert.Equal(120, label.realPoint);
        Assert.Equal("+120", label.Label.text);
        Frames.Run(30, 0.05f);
        Assert.Equal(120, score.DisplayedScore);
    }
}
