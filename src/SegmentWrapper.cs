using System;
using UnityEngine;
using Object = UnityEngine.Object;

internal class SegmentWrapper : DumbSegmentWrapper
{
    public Vector3 Position;

    public float Distance;
    private int _parentCount;
    /// <summary>
    /// Starts true to match SetParent, which counts each new parent as enabled in the child's
    /// EnabledParentCount.
    /// </summary>
    private bool _enabled = true;

    public SegmentWrapper(MeshRenderer renderer, float distance, Vector3 position)
    {
        Component = ComponentEnabler.Create(renderer);
        Distance = distance;
        Position = position;
    }
    
    protected bool Enabled
    {
        get { return _enabled; }
        // Acts only on a real change: it toggles the component and moves each child's
        // EnabledParentCount by one, so disabling one of a child's two enabled parents leaves that
        // child at one.
        set
        {
            if (value == _enabled) return;
            _enabled = value;
            Component.SetEnabled(value);
            var change = value ? 1 : -1;

            Component.Name += string.Format(" Parent count: {0} enabledPCount: {1}, Enabled: {2} RealEnabled: {3}",
                _parentCount,
                EnabledParentCount, Enabled, Component.RealEnabled);
            Children.ForEach(c => c.EnabledParentCount += change);
        }
    }
    
    public override void AtDistance(Vector3 position)
    {
        var distance = MathUtils.SqrDistance(position, Position);

        // Stays hidden when within Distance or while any parent is enabled, and its children then
        // test their own distance; otherwise it shows and tells its children.
        if (distance < Distance || 0 < EnabledParentCount)
        {
            Enabled = false;
            foreach (var child in Children)
            {
                child.AtDistance(position);
            }
        }
        else
        {
            Enabled = true;
            foreach (var child in Children)
            {
                child.ParentEnabled(position);
            }
        }
    }

    public override void ParentEnabled(Vector3 position)
    {
        Enabled = false;
        // Children test their own distance only when some parent of this segment is not enabled.
        if (EnabledParentCount < _parentCount)
        {
            foreach (var child in Children) child.AtDistance(position);
        }
        else
        {
            foreach (var child in Children) child.ParentEnabled(position);
        }
    }

    /// <summary>
    /// Counts the parent as enabled without checking, so call it while the parent is still enabled.
    /// </summary>
    public void SetParent(SegmentWrapper parent)
    {
        _parentCount++;
        EnabledParentCount++;
        parent.Children.Add(this);
    }

    public static DumbSegmentWrapper Create(LODGroup group)
    {
        return new DumbSegmentWrapper(group);
    }

    public readonly BestList<DumbSegmentWrapper> Children = new BestList<DumbSegmentWrapper>();
}
