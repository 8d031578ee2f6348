using UnityEngine;

/// <summary>
/// A piece of the track under its parent segments: shown only while none of them is.
/// </summary>
internal class DumbSegmentWrapper
{
    public ComponentEnabler Component;
    public int EnabledParentCount;

    protected DumbSegmentWrapper()
    {
    }

    public DumbSegmentWrapper(LODGroup group)
    {
        Component = ComponentEnabler.Create(group);
    }

    public virtual void AtDistance(Vector3 position)
    {
        Component.SetEnabled(EnabledParentCount <= 0);
    }

    public virtual void ParentEnabled(Vector3 position)
    {
        Component.SetEnabled(false);
    }
}
