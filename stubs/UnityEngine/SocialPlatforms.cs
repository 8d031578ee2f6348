// Stand-in for the Unity engine's social platform profiles (UnityEngine.SocialPlatforms): the
// profile interface and the plain profile class, holding what they are given.
namespace UnityEngine.SocialPlatforms
{
    public enum UserState
    {
        Online,
        OnlineAndAway,
        OnlineAndBusy,
        Offline,
        Playing
    }

    public interface IUserProfile
    {
        string userName { get; }
        string id { get; }
        bool isFriend { get; }
        UserState state { get; }
        Texture2D image { get; }
    }
}

namespace UnityEngine.SocialPlatforms.Impl
{
    public class UserProfile : IUserProfile
    {
        public UserProfile(string name, string id, bool friend, UserState state = UserState.Offline, Texture2D image = null)
        {
            userName = name;
            this.id = id;
            isFriend = friend;
            this.state = state;
            this.image = image;
        }

        public string userName { get; private set; }
        public string id { get; private set; }
        public bool isFriend { get; private set; }
        public UserState state { get; private set; }
        public Texture2D image { get; private set; }
    }
}
