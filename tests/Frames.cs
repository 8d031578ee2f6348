using UnityEngine;
using Xunit;

// The engine's objects and the game's singletons are shared, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Frames
{
    public static void Run(int count, float deltaTime = 0.1f)
    {
        for (int i = 0; i < count; i++)
            EngineLoop.Step(deltaTime);
    }
}
