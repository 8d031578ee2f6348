using UnityEngine;

public class StoreScreen : MonoBehaviour
{
    public static StoreScreen Current;
    /// <summary>
    /// The item the store shows when it opens.
    /// </summary>
    public static Item Redirect;

    void Awake()
    {
        Current = this;
    }

    /// <summary>
    /// Sets the item to show and opens the store where this scene has one.
    /// </summary>
    public static void OpenOrSetRedirect(Item item)
    {
        Redirect = item;
        if (Current != null)
            Current.gameObject.SetActive(true);
    }
}
