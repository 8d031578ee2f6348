using System.Linq;
using MeldeNor.Advertisement;
using UnityEngine;
using Xunit;

public class StoreTests
{
    static SingleItemPopupScreen Open(int itemId, PopupScreenType type, int coins, int ammo = 0, bool unlock = false)
    {
        Scenes.LogIn(coins, 0, ammo);
        var popup = Scenes.BuildMenu();
        popup.Initialize(AssetManager.Current.GetItemById(itemId), unlock, type);
        Frames.Run(3);
        return popup;
    }

    [Fact]
    public void OpeningShowsTheItemOnSaleWithItsModel()
    {
        var popup = Open(2, PopupScreenType.BuyOnScreen, 300);
        Assert.True(MenuManager.Current.InputBlocked);
        Assert.Equal("Shield", popup.ItemNameLabel.text);
        Assert.Equal("Takes one hit.", popup.ItemDescriptionLabel.text);
        Assert.Equal("150", popup.ItemPriceLabel.text);
        Assert.Equal("-25%", popup.SaleLabel.text);
        Assert.Matches("^00:0(5:00:00|4:59:5[0-9])$", popup.Timer.TimerLabel.text);
        Assert.Equal("300", popup.UserCoinLabel.text);
        Assert.Same(popup.GreenBuyButton, popup.BuyButton.GetComponent<UITexture>().mainTexture);
        var model = popup.ItemContainer.transform.Cast<Transform>().Single().gameObject;
        Assert.Equal(5, model.layer);
        Assert.True(model.GetComponent<RotateObject>().enabled);
        Assert.Equal(4000, model.GetComponentInChildren<Renderer>().material.renderQueue);
        Frames.Run(3);
        Assert.False(MenuManager.Current.InputBlocked);

        AssetManager.Current.GetItemById(2).SaleEnd = System.DateTime.Now.AddSeconds(10.2);
        EngineLoop.Pause(false);
        Frames.Run(10);
        Assert.Equal("00:00:00:10", popup.Timer.TimerLabel.text);
    }

    [Fact]
    public void BuyingWithEnoughCoinsTakesThemAndEquipsTheAddon()
    {
        var popup = Open(2, PopupScreenType.BuyOnScreen, 300);
        var shield = AssetManager.Current.GetItemById(2);
        popup.BuyButtonClicked();
        Frames.Run(3);
        Assert.Equal(150, WebService.Coins);
        Assert.Equal("150", popup.UserCoinLabel.text);
        Assert.True(shield.PlayerHas);
        Assert.Same(shield, AssetManager.ActiveAddon);
        Assert.Equal((1, 2), (WebService.ActiveShipId, WebService.ActiveAddonId));
        Assert.True(popup.FeedbackWindow.activeSelf);
        Assert.Same(popup.FeedbackContainer.transform, popup.ItemContainer.transform.parent);
    }

    [Fact]
    public void BuyingWithoutEnoughCoinsShowsTheErrorWhoseClosingClosesTheScreen()
    {
        var popup = Open(2, PopupScreenType.BuyOnScreen, 100);
        popup.BuyButtonClicked();
        Frames.Run(3);
        Assert.Equal(100, WebService.Coins);
        Assert.False(AssetManager.Current.GetItemById(2).PlayerHas);
        Assert.True(popup.ErrorPopup.activeSelf);
        popup.ErrorPopup.GetComponent<ErrorFeedbackPopup>().Close("OK");
        Frames.Run(6);
        Assert.True(popup == null);
    }

    [Fact]
    public void CrystalPackIsLeftUnpaidByTheStore()
    {
        var popup = Open(4, PopupScreenType.RealCurrency, 0);
        Assert.Equal("$0.99", popup.ItemPriceLabel.text);
        popup.BuyButtonClicked();
        Assert.True(popup.ErrorPopup.activeSelf);
        Assert.False(AssetManager.Current.GetItemById(4).PlayerHas);
        Assert.Equal(0, MusiLocalUser.LocalUser.CrystalCount);
    }

    [Theory]
    [InlineData(PopupScreenType.WatchAd, true)]
    [InlineData(PopupScreenType.BuyOnScreen, false)]
    public void WatchingTheFetchedAdEarnsTheAmmoPack(PopupScreenType type, bool earned)
    {
        AdManager.Current = new AdManager();
        var popup = Open(3, type, 100, 20);
        popup.VideoAdButtonClicked();
        Frames.Run(5);
        Assert.Equal(earned, popup.FeedbackWindow.activeSelf);
        Assert.Equal(!earned, popup.ErrorPopup.activeSelf);
        Assert.Equal(earned ? 100 : 0, Ship.Current.GetComponent<ShipAddon>().BatteryCharges);
    }

    [Fact]
    public void UnlockScreenShowsTheModelAndLeadsToTheStore()
    {
        var popup = Open(1, PopupScreenType.BuyOnScreen, 0, unlock: true);
        var ship = AssetManager.Current.GetItemById(1);
        Assert.Equal("Falcon", popup.ItemNameLabel.text);
        Assert.True(popup.ItemContainer.GetComponentInChildren<RotateObject>().enabled);
        Assert.True(popup.UnlockedLabel.activeSelf);
        Assert.Equal(1, popup.ItemContainer.transform.childCount);
        Assert.Same(InGameRewardScreenFix.Current.RewardCamera, popup.PopupGoFullScreen.CameraToUse);
        popup.GotoStoreButtonClicked();
        Assert.Same(ship, StoreScreen.Redirect);
        Assert.True(StoreScreen.Current.gameObject.activeSelf);
    }

    [Fact]
    public void UnlockScreenShowsAModelThatDoesNotRotate()
    {
        Scenes.LogIn(0, 0, 0);
        var popup = Scenes.BuildMenu();
        var ship = AssetManager.Current.GetItemById(1);
        Object.Destroy(ship.StorePrefab.GetComponent<RotateObject>());
        popup.Initialize(ship, true, PopupScreenType.BuyOnScreen);
        Frames.Run(3);
        Assert.Equal("Falcon", popup.ItemNameLabel.text);
        Assert.Equal(1, popup.ItemContainer.transform.childCount);
    }

    [Fact]
    public void ClosingFadesOutThenHandsBackToTheMenu()
    {
        var popup = Open(3, PopupScreenType.BuyOnScreen, 0);
        Frames.Run(3);
        int finished = 0;
        EventDelegate.Add(PopupScreenManager.Current.OnFinished, () => finished++);
        popup.CloseButtonClicked();
        Assert.False(popup.ModelContainer.activeSelf);
        Frames.Run(3);
        Assert.Equal(0, finished);
        Frames.Run(3);
        Assert.Equal(1, finished);
        Assert.False(MenuManager.Current.InputBlocked);
        Assert.True(popup == null);
    }
}
