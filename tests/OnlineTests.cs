using System;
using System.Collections;
using MeldeNor.Networking;
using Networking;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.SocialPlatforms.Impl;
using Xunit;

public class OnlineTests
{
    static IEnumerator WaitThenFail(Work inner, Action reached)
    {
        yield return inner;
        reached();
        throw new InvalidOperationException("broken");
    }

    static IEnumerator Forever(Action step)
    {
        while (true)
        {
            step();
            yield return null;
        }
    }

    [Fact]
    public void WorkWaitsForTheWorkItYieldsAndFaultsOnAnException()
    {
        EngineLoop.Clear();
        bool reached = false;
        Work ended = null;
        var work = Work.Do(WaitThenFail(Work.Delay(1f), () => reached = true));
        work.ContinueWith(w => ended = w);
        Frames.Run(2, 0.25f);
        Assert.False(reached);
        Assert.Equal(WorkStatus.Running, work.Status);
        Frames.Run(4, 0.25f);
        Assert.True(reached);
        Assert.True(work.IsFaulted);
        Assert.Same(work, ended);
    }

    [Fact]
    public void CancelledWorkStepsNoMore()
    {
        EngineLoop.Clear();
        int steps = 0;
        var work = Work.Do(Forever(() => steps++), true);
        Frames.Run(2);
        work.Cancel();
        Frames.Run(2);
        Assert.Equal(3, steps);
        Assert.Equal(WorkStatus.Canceled, work.Status);
    }

    [Fact]
    public void LocalUserIsTheOneCacheOfThePlayer()
    {
        Scenes.BuildMenu();
        Scenes.LogIn(0, 0, 0);
        Assert.Throws<InvalidOperationException>(() => MusiLocalUser.Initialize());
        var user = MusiLocalUser.LocalUser;
        int crystals = -1;
        MusiLocalUser.PlayerIntPropertyChangedHandler handler = count => crystals = count;
        MusiLocalUser.OnCrystalCountChanged += handler;
        user.CrystalCount = 30;
        MusiLocalUser.OnCrystalCountChanged -= handler;
        Assert.Equal(30, crystals);
        user.XP = 2500;
        Assert.Equal(3, user.Level);
        user.XP = 1000000;
        Assert.True(user.IsMaxLevel);
        Assert.Equal(100, user.Level);

        user.Set(new UserProfile("Ann", "g42", false));
        Assert.Equal("Ann", user.userName);
        Assert.Equal("g42", user.ServerId);
        Assert.Equal(1, user.Nonce);
        Assert.Same(MenuManagerExtend.Current.NoUserImage, user.image);
        var picture = new Texture2D(8, 8);
        user.Set(new UserProfile("Ann", "g42", true, UserState.Online, picture));
        Assert.Same(picture, user.image);
    }

    [Fact]
    public void GoingOnlineFetchesTheActiveQuest()
    {
        EngineLoop.Clear();
        NetworkController.Status = NetworkStatus.Offline;
        Scenes.LogIn(0, 0, 0);
        var user = MusiLocalUser.LocalUser;
        int told = 0;
        EventDelegate.Add(user.OnQuestProgressChange, () => told++);
        var quest = new Quest();
        WebService.ActiveQuest = quest;
        NetworkController.Status = NetworkStatus.Online;
        Frames.Run(4);
        Assert.Same(quest, user.UserQuest);
        Assert.Equal(1, told);

        NetworkController.Status = NetworkStatus.Offline;
        WebService.ActiveQuest = null;
        NetworkController.Status = NetworkStatus.Online;
        Frames.Run(4);
        Assert.Same(Quest.Empty, user.UserQuest);
        Assert.Equal(2, told);
    }

    static IngamePositionIndicator BuildRankIndicator()
    {
        Settings.Tutorial.TutorialQuest = true;
        NetworkController.Status = NetworkStatus.Online;
        MusicData.Current.Track = new Track();
        DifficultyLevel.CurrentDifficulty = 1;
        WebService.RankThresholds[("t-77", 1)] = new[]
        {
            new IngamePositionData { Percentage = 50f, Key = "Gold" },
            new IngamePositionData { Percentage = 20f, Key = "Silver" },
            new IngamePositionData { Percentage = 0f, Key = "Bronze" },
        };
        Scenes.BuildInGame();
        Settings.Tutorial.TutorialQuest = false;
        Frames.Run(3);
        return IngamePositionIndicator.Current;
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void RankIndicatorShowsTheRankReachedOnAFoundTrack(bool found)
    {
        var indicator = BuildRankIndicator();
        MusicData.Current.Track.Found = found;
        MusicData.Current.Track.DatabaseId = "t-77";
        Frames.Run(6);
        ScoreManager.Current.Score = 3000;
        indicator.RecalculatePlace();
        Assert.Equal(found, indicator.Tweener.enabled);
        Assert.Equal(found ? "Silver" : null, indicator.PositionLabel.text);
        Assert.Equal(found, indicator.Scaler.enabled);
    }

    [Fact]
    public void DestroyedRankIndicatorStopsItsFetch()
    {
        var indicator = BuildRankIndicator();
        UnityEngine.Object.Destroy(indicator.gameObject);
        MusicData.Current.Track.Found = true;
        MusicData.Current.Track.DatabaseId = "t-77";
        Frames.Run(6);
        Assert.Null(IngamePositionIndicator.Current);
        Assert.False(indicator.Tweener.enabled);
    }

    [Fact]
    public void CountdownTicksEverySecondThenExpires()
    {
        var timer = Scenes.BuildMenu().Timer;
        int expired = 0;
        EventDelegate.Add(timer.OnTimeExpired, () => expired++);
        timer.StartTimer(90061);
        Assert.Equal("01:01:01:01", timer.TimerLabel.text);
        Frames.Run(6, 0.25f);
        Assert.Equal("01:01:01:00", timer.TimerLabel.text);
        timer.RestartTimerFrom(2);
        Frames.Run(4, 0.25f);
        Assert.Equal("00:00:00:02", timer.TimerLabel.text);
        Assert.Equal(0, expired);
        Frames.Run(10, 0.25f);
        Assert.Equal("00:00:00", timer.TimerLabel.text);
        Assert.Equal(1, expired);
    }
}
