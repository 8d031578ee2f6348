/*
 * Keeps whether menu input is blocked; only BlockInput can change it.
 */
using UnityEngine;

public class MenuManager : MonoBehaviour
{
    public static MenuManager Current;

    void Awake()
    {
        Current = this;
    }

    public bool InputBlocked { get; private set; }

    public void BlockInput(bool block)
    {
        InputBlocked = block;
    }
}
