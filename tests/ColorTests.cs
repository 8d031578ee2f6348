using UnityEngine;
using Xunit;

public class ColorTests
{
    static readonly Color32 Black = new Color32(0, 0, 0, 255);

    [Fact]
    public void MixersBlendFromWhereTheyWereTowardsTheTarget()
    {
        Color32 seen = Black;
        float phase = -1f;
        var action = new ActionColor(c => seen = c, new[] { Black, new Color32(200, 100, 50, 255) });
        action.SetTarget(1);
        action.SetLerpPhase(0.5f);
        Assert.Equal(new Color32(100, 50, 25, 255), seen);
        action.SetTarget(0);
        action.SetLerpPhase(0.5f);
        Assert.Equal(new Color32(50, 25, 12, 255), seen);
        new ActionFloat(p => phase = p).SetLerpPhase(0.3f);
        Assert.Equal(0.3f, phase);
    }

    [Fact]
    public void TrackLightsGetTheStartAndEndColours()
    {
        Scenes.BuildInGame();
        var red = new Color32(255, 0, 0, 255);
        var blue = new Color32(0, 0, 255, 255);
        var lights = new PalyafenyColor(new[] { Black, red }, new[] { Black, blue });
        lights.SetTarget(1);
        lights.SetLerpPhase(1f);
        var material = PalyafenyManager.Current.FenyMaterial;
        Assert.Equal((Color)red, material.GetColor(Shader.PropertyToID("_StartColor")));
        Assert.Equal((Color)blue, material.GetColor(Shader.PropertyToID("_EndColor")));
    }
}
