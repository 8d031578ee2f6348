using UnityEngine;
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;
using UnityEngine.SocialPlatforms.Impl;
using MeldeNor.Networking;

internal class MusiLocalUser : UnityEngine.SocialPlatforms.IUserProfile
{
    //This is just a cache up date when you log on from session
    //Entire game should use this local source as well internally so cache all local user data 

    public static MusiLocalUser LocalUser;//Local user cache not shared with session all session items updated on a level

    private string _userId;//Musi ID
    private string _serverId;//session ID

    private bool _liked;

    private UnityEngine.SocialPlatforms.IUserProfile _user;

    public string userName
    {
        get
        {
            return _userName;
        }
        set
        {
            _userName = value;
        }
    }

    /**
       * gets and sets the users Musi ID;
       */
    public string id
    {
        get
        {
            return _userId;
        }
        set
        {
            _userId = value;
        }
    }

    public string ServerId
    {
        get
        {
            return _serverId;
        }
        set
        {
            _serverId = value;
        }
    }

    public bool Liked
    {
        get
        {
            return _liked;
        }
        set
        {
            _liked = value;
        }
    }

    public bool isFriend
    {
        get
        {
            return _user.isFriend;
        }
    }

    public UserState state
    {
        get
        {
            return _user.state;
        }
    }

    public Texture2D image
    {
        get
        {
            // Falls back to the menu's blank picture when there is no texture or it has no native
            // GPU handle, so callers always get something to draw.
            if (_user.image == null || _user.image.GetNativeTexturePtr() == IntPtr.Zero)//if we cant find the image
            {
                return MenuManagerExtend.Current.NoUserImage; // return the blank images
            }
            return _user.image;
        }
    }

    /// <summary>
    /// Protected so the only instance comes from Initialize; every time the game goes online the
    /// quest is fetched again.
    /// </summary>
    protected MusiLocalUser()
    {
        NetworkController.SubsribeMethod(NetworkStatus.Online, ForceUpdateQuest, true);
    }

    public static UnityEngine.SocialPlatforms.Impl.UserProfile HotlistUser = new UnityEngine.SocialPlatforms.Impl.UserProfile("HOTLISTUSER", "HOTLISTID", false);
    ///<summary>
    /// Called up the client initiallizes to create our local cache Don't spin up mutli locacal users 
    /// Should be a singleton
    ///</summary>
    public static void Initialize()
    {
        // Only one cache may exist; a second call throws instead of replacing the instance others
        // hold.
        if (LocalUser != null)
        {
            throw new InvalidOperationException("Trying to re-initialize MusiLocalUser");
        }
        LocalUser = new MusiLocalUser();
    }

    public delegate void PlayerIntPropertyChangedHandler(int newPlayerPropertyCount);

    /// <summary>
    /// Each event starts with an empty handler, so it is never null and can be raised without a
    /// check.
    /// </summary>
    public static event PlayerIntPropertyChangedHandler OnCoinCountChanged = delegate { };

    public static event PlayerIntPropertyChangedHandler OnCrystalCountChanged = delegate { };

    public static event PlayerIntPropertyChangedHandler OnAmmoCountChanged = delegate { };

    public static event PlayerIntPropertyChangedHandler OnBoosterCountChanged = delegate { };

    private int coinCount = 0;
    public int CoinCount
    {
        get
        {
            return coinCount;
        }
        set
        {
            // Raises the event on every set, even if the count did not change.
            coinCount = value;
            if (OnCoinCountChanged != null)
                OnCoinCountChanged(value);
        }
    }

    private int crystalCount = 0;
    public int CrystalCount
    {
        get
        {
            return crystalCount;
        }
        set
        {
            crystalCount = value;
            if (OnCrystalCountChanged != null)
                OnCrystalCountChanged(value);
        }
    }

    private int ammoCount = 0;
    public int AmmoCount
    {
        get
        {
            return ammoCount;
        }
        set
        {
            ammoCount = value;
            OnAmmoCountChanged(value);
        }
    }

    private int boosterCount = 0;
    public int BoosterCount
    {
        get { return boosterCount; }
        set
        {
            boosterCount = value;
            OnBoosterCountChanged(value);
        }
    }

    public int XP; //Will be updated everytime you start the game

    /// <summary>
    /// To get users updated level
    /// </summary>
    public int Level
    {
        get
        {
            // Worked out from XP on every read, so it follows XP changes at once.
            return ProgressionData.GetLevelForXP(XP);
        }
    }

    public bool IsMaxLevel { get { return Level >= 100; } }

    private Quest _userQuest;
    public Quest UserQuest
    {
        get
        {
            return _userQuest;
        }
        private set
        {
            _userQuest = value;
            // Listeners run on every assignment, even when the same quest is set again.
            EventDelegate.Execute(OnQuestProgressChange);
        }
    }

    public string SessionId;

    // Nonce value that is used in social feeds and may be changed each time online component is restarted
    public int Nonce { get; set; }

    public void ForceUpdateQuest()
    {
        Cache3.Update<Quest>(() => Cache3.GetActiveQuest())
        .ContinueWith(HandleQuestRetrieval);
    }

    private void HandleQuestRetrieval(Work<Quest> item)
    {
        Utils.Printf("Quest work status: {0}", item.Status.ToString());
        // A failed fetch stores Quest.Empty rather than the fault, so readers never see a faulted
        // result, and listeners are still told.
        UserQuest = item.IsFaulted ? Quest.Empty : item.Result;
    }

    public List<EventDelegate> OnQuestProgressChange = new List<EventDelegate>();

    private string _userName;

    #region IUserProfile implementation

    public void Set(IUserProfile user)
    {
        // Set must be called before isFriend, state or image are read, or _user is null and they
        // throw.
        _user = user;
        // The profile's id goes into the server id; the Musi ID in id is left untouched.
        _serverId = user.id;
        _userName = user.userName;

        if (SessionId == null)
        {
            SessionId = string.Empty;
        }

        // Keeps Nonce at least 1: 0 or -5 become 1, 7 stays 7.
        if (Nonce <= 1)
        {
            Nonce = 1;
        }
    }

    #endregion
}
