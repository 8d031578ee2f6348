/*
 * The two states NetworkController tracks; Offline is the default value.
 */
namespace MeldeNor.Networking
{
    public enum NetworkStatus
    {
        Offline,
        Online
    }
}
