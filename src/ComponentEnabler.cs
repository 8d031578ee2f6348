/*
 * The wrapper keeps delegates that read and set a component's enabled flag. Its constructor is
 * private, so each instance comes from one of the two Create factories, and each delegate captures
 * the concrete component type.
 */
using System;
using UnityEngine;

/// <summary>
/// Turns a renderer or a LOD group on and off through one type.
/// </summary>
class ComponentEnabler
{
    readonly Component _component;
    readonly Action<bool> _setEnabled;
    readonly Func<bool> _enabled;

    ComponentEnabler(Component component, Action<bool> setEnabled, Func<bool> enabled)
    {
        _component = component;
        _setEnabled = setEnabled;
        _enabled = enabled;
    }

    public static ComponentEnabler Create(MeshRenderer renderer)
    {
        return new ComponentEnabler(renderer, value => renderer.enabled = value, () => renderer.enabled);
    }

    public static ComponentEnabler Create(LODGroup group)
    {
        return new ComponentEnabler(group, value => group.enabled = value, () => group.enabled);
    }

    /// <summary>
    /// Setting this renames the component's GameObject, as Unity's Component.name does.
    /// </summary>
    public string Name
    {
        get { return _component.name; }
        set { _component.name = value; }
    }

    /// <summary>
    /// Reads the flag through the delegate each time, so the value is the component's current
    /// state.
    /// </summary>
    public bool RealEnabled
    {
        get { return _enabled(); }
    }

    public void SetEnabled(bool value)
    {
        _setEnabled(value);
    }
}
