using System;
using System.Collections;
using System.Collections.Generic;
using Networking;

/// <summary>
/// The game's cache of web service answers: each is fetched once and kept, until Update drops it
/// and fetches it anew.
/// </summary>
static class Cache3
{
    static readonly Dictionary<string, Work> Answers = new Dictionary<string, Work>();
    static bool _refresh;

    public static Work<IngamePositionData[]> GetIngameFeedback(Track track, int difficulty)
    {
        return Fetch("feedback " + track.DatabaseId + " " + difficulty, () => WebService.GetIngameFeedback(track.DatabaseId, difficulty));
    }

    public static Work<Quest> GetActiveQuest()
    {
        return Fetch("quest", WebService.GetActiveQuest);
    }

    public static Work<T> Update<T>(Func<Work<T>> fetch)
    {
        _refresh = true;
        try
        {
            return fetch();
        }
        finally
        {
            _refresh = false;
        }
    }

    /// <summary>
    /// Buys through the web service and takes its new balances; faults when it refuses.
    /// </summary>
    public static Work BuyItem(Item item, bool skipMessageOnSuccess)
    {
        return Work.Do(Buy(item, skipMessageOnSuccess));
    }

    static IEnumerator Buy(Item item, bool skipMessageOnSuccess)
    {
        yield return null;
        var balance = WebService.BuyItem(item);
        MusiLocalUser.LocalUser.CoinCount = balance.Coins;
        MusiLocalUser.LocalUser.CrystalCount = balance.Crystals;
        MusiLocalUser.LocalUser.AmmoCount = balance.Ammo;
        if (!skipMessageOnSuccess)
            Utils.Printf("Bought {0}", item.Name);
    }

    static Work<T> Fetch<T>(string key, Func<T> call)
    {
        Work answer;
        if (_refresh || !Answers.TryGetValue(key, out answer))
            Answers[key] = answer = Work.Do<T>(Call(call));
        return (Work<T>)answer;
    }

    static IEnumerator Call<T>(Func<T> call)
    {
        yield return null;
        yield return call();
    }
}
