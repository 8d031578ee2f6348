using UnityEngine;
using Xunit;

public class PopupButtonTests
{
    class RecordingPopup : Popup
    {
        public string Reason;

        public override void Close(string reason)
        {
            Reason = reason;
            base.Close(reason);
        }
    }

    [Fact]
    public void ClickedButtonClosesItsPopupWithItsKey()
    {
        EngineLoop.Clear();
        var popup = new GameObject("Popup").AddComponent<RecordingPopup>();
        var buttonObject = new GameObject("OkButton");
        buttonObject.SetActive(false);
        buttonObject.transform.parent = popup.transform;
        var button = buttonObject.AddComponent<PopupButton>();
        button.LocalizationScript = buttonObject.AddComponent<UILocalize>();
        button.LocalizationScript.key = "OK";
        buttonObject.SetActive(true);
        Frames.Run(1);
        buttonObject.SendMessage("OnClick");
        Assert.Equal("OK", popup.Reason);
        Assert.False(popup.gameObject.activeSelf);
    }

    [Fact]
    public void IngameAssetLoadsItsGamePrefab()
    {
        Scenes.BuildMenu();
        var ship = (IngameAsset)AssetManager.Current.GetItemById(1);
        var load = Work.Do(ship.Initialize());
        Frames.Run(1);
        Assert.Null(ship.GamePrefab);
        Frames.Run(1);
        Assert.Same(Resources.Assets[Scenes.ShipGamePrefab], ship.GamePrefab);
        Assert.Equal(WorkStatus.RanToCompletion, load.Status);
    }
}
