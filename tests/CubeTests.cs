using System.Collections.Generic;
using System.Linq;
using Xunit;

public class CubeTests
{
    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void BlockCubePickupCountsAgainstThePlayerUnlessInGodMode(bool godMode)
    {
        var cubes = Scenes.BuildInGame();
        MedalChange.Current.GodModeOn = godMode;
        var logic = new BlockCube();
        logic.Collect(cubes.Get());
        Assert.Equal(godMode ? 0 : 1, IngameInfo.Current.NumberOfBlockCubeCollected);
        Assert.Equal(!godMode, PlayAudio.Current.Source.isPlaying);
        Assert.Equal(godMode ? null : PlayAudio.Current.Clips[(int)Sound.BadCubeSound], PlayAudio.Current.Source.clip);
        Assert.Equal(!godMode, HUDManagerScript.Current.GreyCubeFlash.enabled);
        Assert.Same(DobozManager.Current.BadCubeMesh, logic.GetMesh(0));
        Assert.Same(DobozManager.Current.BadCubeMeshLod, logic.GetMesh(2));
    }

    [Theory]
    [InlineData(0.5f, "shown", true)]
    [InlineData(5f, "shown", false)]
    [InlineData(0.5f, "inactive", false)]
    [InlineData(0.5f, "virtualizing", false)]
    public void PassedCubeGoesBackToItsPoolWhenItLeavesTheView(float dobozTime, string state, bool hidden)
    {
        var cubes = Scenes.BuildInGame();
        AudioSourcePlus.Current.Song.Play();
        Frames.Run(4, 0.25f);
        var cube = cubes.Get();
        cube.DobozTime = dobozTime;
        cube.gameObject.SetActive(state != "inactive");
        cube.Virtualizing = state == "virtualizing";
        cube.transform.Cast<UnityEngine.Transform>().Single().gameObject.SendMessage("OnBecameInvisible");
        Assert.Equal(hidden, cube.Virtualized);
        Assert.Equal(hidden ? 4 : 3, cubes.InBuffer);
    }

    [Fact]
    public void CollisionWarningGivesTheTimeAndDistanceLeft()
    {
        var cubes = Scenes.BuildInGame();
        AudioSourcePlus.Current.Song.Play();
        Frames.Run(4, 0.25f);
        Ship.Current.Distance = 40f;
        var cube = cubes.Get();
        cube.DobozTime = 1.5f;
        cube.CurrentDistance = 52f;
        var warning = new CollisionWarningEventArgs(cube);
        Assert.Equal(0.5f, warning.TimeDifference, 3);
        Assert.Equal(12f, warning.DistanceDifference);
        Assert.True(new CubePickupEventArgs(cube).Allow);
    }

    [Fact]
    public void CubeEventsSortByStrength()
    {
        var events = new List<DobozData>
        {
            new DobozData(KockaType.Normal, 1f, 0, 0.9f),
            new DobozData(KockaType.Block, 2f, 1, 0.2f),
            new DobozData(KockaType.Normal, 3f, 2, 0.5f),
        };
        events.Sort();
        Assert.Equal(new[] { 2f, 3f, 1f }, events.Select(e => e.Time));
    }
}
