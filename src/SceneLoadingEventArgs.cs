/*
 * Event data naming the scene about to load, set once at construction.
 */
using System;

class SceneLoadingEventArgs : EventArgs
{
    public SceneLoadingEventArgs (Scene nextScene)
    {
        NextScene = nextScene;
    }

    public Scene NextScene {
        get;
        private set;
    }
}
