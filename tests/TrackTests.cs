using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using UnityEngine;
using Xunit;

public class TrackTests
{
    [Fact]
    public void GeneratorFillsTheWholeTrackOnItsThread()
    {
        var points = Enumerable.Range(0, 6).Select(i => new Vector3(0f, 0f, i * 10f)).ToArray();
        var generator = new SegmentGenerator(2, 0, new VertexMapping(points, 4f));
        generator.CreateThread();
        var mesh = new Mesh();
        var indices = new List<int>();
        var farCorners = new List<Vector3>();
        var deadline = DateTime.Now.AddSeconds(10);
        while ((!generator.ReachedEnd || generator.InBuffer > 0) && DateTime.Now < deadline)
        {
            if (generator.InBuffer == 0)
            {
                Thread.Sleep(1);
                continue;
            }
            indices.Add(generator.GetData(mesh));
            farCorners.Add(mesh.vertices[3]);
            generator.IncrementPointer();
        }
        generator.Release();
        Assert.Equal(new[] { 1, 2, 3, 4, 5 }, indices);
        Assert.Equal(new[] { 10f, 20f, 30f, 40f, 50f }, farCorners.Select(v => v.z));
        Assert.All(farCorners, v => Assert.Equal(2f, v.x));
    }

    [Fact]
    public void FarAwayTheParentShowsAndNearerItsChildrenDecide()
    {
        EngineLoop.Clear();
        var parentRenderer = new GameObject("Far").AddComponent<MeshRenderer>();
        var childRenderer = new GameObject("Near").AddComponent<MeshRenderer>();
        var lodGroup = new GameObject("Lod").AddComponent<LODGroup>();
        var parent = new SegmentWrapper(parentRenderer, 100f, Vector3.zero);
        var child = new SegmentWrapper(childRenderer, 25f, Vector3.zero);
        child.SetParent(parent);
        parent.Children.Add(SegmentWrapper.Create(lodGroup));

        parent.AtDistance(new Vector3(0f, 0f, 20f));
        Assert.Equal(new[] { true, false, false }, new[] { parentRenderer.enabled, childRenderer.enabled, lodGroup.enabled });
        parent.AtDistance(new Vector3(0f, 0f, 6f));
        Assert.Equal(new[] { false, true, true }, new[] { parentRenderer.enabled, childRenderer.enabled, lodGroup.enabled });
        parent.AtDistance(new Vector3(0f, 0f, 3f));
        Assert.Equal(new[] { false, false, true }, new[] { parentRenderer.enabled, childRenderer.enabled, lodGroup.enabled });
    }
}
