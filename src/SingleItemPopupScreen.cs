/*
 * Shows one store item in a popup with a spinning 3D preview, its name, description, price, sale
 * badge and one action button picked by the popup type. Initialize stores the item and hands
 * either the unlock flow or the purchase flow to Work.Do as a coroutine. Outside the menu scene,
 * both flows attach the popup to the reward camera, build the preview, wait a frame, then set
 * layers and labels. Buying with the button or an ad leads to the feedback window on success, or
 * to the error popup, whose closing calls CloseButtonClicked. Closing fades out, and the fader's
 * one-shot callback restores input or the camera, fires the manager's OnFinished and destroys the
 * popup.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using MeldeNor.Advertisement;
using UnityEngine;
	
/// <summary>
/// Chooses the action InitE shows; BuyFromInGameStore and HangarRewardedItemUnlock have no case in
/// its switch, so they get no action button there.
/// </summary>
public enum PopupScreenType 
{
	BuyFromInGameStore,
	HangarRewardedItemUnlock,
	WatchAd,
	BuyOnScreen,
	RealCurrency,
	GoToStore
}
	
internal class SingleItemPopupScreen : MonoBehaviour
{
	const float firstPreviewShipScale = 0.9f;
	
	/// <summary>
	/// Indexed by currency in the BuyOnScreen case: element 0 is shown for coin prices, element 1
	/// for crystal prices.
	/// </summary>
	public List<GameObject> BuyCurrencies;
	public List<GameObject> UserCurrencies;
	
	public UILabel ItemNameLabel;
	public UILabel ItemDescriptionLabel;
	public UILabel ItemPriceLabel;
	
	public UILabel UserCoinLabel;
	public UILabel UserCrystalLabel;
	

	public GameObject VideoAdButton;
	public GameObject BuyButton;

	public Texture GrayBuyButton;
	public Texture GreenBuyButton;
	
	public GameObject UserMoney;
	
	public GameObject GotoStoreButton;
	public BoxCollider BlockInput;
	
	
	public GameObject UnlockedLabel;
	public GameObject FeedbackWindow;
	public GameObject CloseButton;
	public GameObject Piedestal;
	public GameObject LoadingCircle;
	
	public GameObject ItemContainer;
	public TweenAlpha Fader;
	
	public GameObject ModelContainer;
	public GameObject FeedbackContainer;
	
	public GameObject ErrorPopup;
	public CountDownTimer Timer;
	
	public GameObject CrystalWithItemBuyButton;
	public GameObject IAPButton;
	
	public GoFullScreen PopupGoFullScreen;
	
	public TweenAlpha SaleTween;
	public UILabel SaleLabel;
	
	/// <summary>
	/// Set by Initialize before either coroutine starts; every handler below reads it.
	/// </summary>
	Item item;
	int languageID;
	/// <summary>
	/// Overrides the item's own long description when set, and is only replaced by a later
	/// non-empty description.
	/// </summary>
	string desc;
	/// <summary>
	/// Local position used in the menu scene, where the popup is not moved under the reward camera.
	/// </summary>
	Vector3 fixedPosition = new Vector3(0,0,-400);
	
	
	/// <summary>
	/// Keeps the balance label current while the popup is open; subscribed only in the BuyOnScreen
	/// coin case.
	/// </summary>
	void OnCoinCountChanged(int newCoinCount)
	{
		UserCoinLabel.text = newCoinCount.ToString();
	}
	
	void OnCrystalCountChanged(int newCrystalCount)
	{
		UserCrystalLabel.text = newCrystalCount.ToString();
	}
	
	/// <summary>
	/// Removing a handler that was never added does nothing for C# events, so this is fine for
	/// popups that never subscribed.
	/// </summary>
	void OnDestroy()
	{
		MusiLocalUser.OnCoinCountChanged -= OnCoinCountChanged;
		MusiLocalUser.OnCrystalCountChanged -= OnCrystalCountChanged;
	}
	
	
	public void Initialize(Item itemToDisplay, bool isItUnlockScreen, PopupScreenType buyType, String description = null )
	{
		// A null or empty argument keeps any earlier desc, which falls back to the item's
		// description when still empty.
		if (!String.IsNullOrEmpty(description))
		{
			desc = description;
		}

		this.gameObject.SetActive(true);

		if (buyType == PopupScreenType.WatchAd)
		{
			// The rewarded ad is requested as the popup opens, before the user can press
			// VideoAdButton.
			AdManager.Current.FetchAd(AdType.Rewarded);
		}
		
		item = itemToDisplay;
		
		languageID = 0;
		
		if(isItUnlockScreen)
		{
			Work.Do(UnlockInitE());
		}
		else
		{
			Work.Do(InitE(buyType));
		}
	}
	
	
	
	IEnumerator UnlockInitE()
	{
		InGameRewardScreenFix.Current.EnableRewardCamera();
		PopupGoFullScreen.CameraToUse = InGameRewardScreenFix.Current.RewardCamera;

		// Parented to the reward camera and placed 1000 units ahead on its local z axis so that
		// camera renders it.
		transform.parent = InGameRewardScreenFix.Current.RewardCamera.transform;
		transform.localPosition = new Vector3(0f, 0f, 1000f);

		Fader.Play(true);
		
		GameObject model = Instantiate(item.StorePrefab) as GameObject;
		
		model.transform.parent = ItemContainer.transform;
		model.transform.rotation = Quaternion.identity;
		model.transform.localPosition = Vector3.zero;
		model.transform.localScale = Vector3.one * firstPreviewShipScale;
		
		if (model.GetComponentInChildren<RotateObject>() != null) {
			model.GetComponentInChildren<RotateObject>().enabled = true;
		}
		
		ParticleSystem[] particleSystems = model.GetComponentsInChildren<ParticleSystem>();

		if(particleSystems != null)
		{
			for(int i=0; i<particleSystems.Length; i++)
			{
				// Each particle renderer gets its own copy of its material with render queue 4000,
				// Unity's Overlay value, so it draws after geometry and transparent objects
				// without changing the shared material.
				Material mat = Instantiate(particleSystems[i].GetComponent<Renderer>().material) as Material;
				mat.renderQueue = 4000;
				particleSystems[i].GetComponent<Renderer>().material = mat;
			}
		}
		
		
		GotoStoreButton.SetActive(true);
		UnlockedLabel.SetActive(true);
		
		// Waits one frame before moving the model to a layer and filling the labels.
		yield return null;
		
		// Layer 5 is Unity's built-in UI layer.
		Utils.SetLayerRecursively(model, 5); 
		transform.localScale = Vector3.one;	
		
		ItemNameLabel.text = item.Name;
		
		if(String.IsNullOrEmpty(desc))
		{
			ItemDescriptionLabel.text = item.LongDescription;
		}
		else
		{
			ItemDescriptionLabel.text = desc;
		}
	}
	
	IEnumerator InitE(PopupScreenType buyType)
	{

		if (movingscript.CurrentLevel == Scene.Menu)
		{
			// In the menu, input stays blocked until the fade-in finishes; this listener is not
			// one-shot, so it stays on the fader.
			MenuManager.Current.BlockInput(true);
			EventDelegate.Add(Fader.onFinished, (()=>
			{
				MenuManager.Current.BlockInput(false);
			}));
			transform.localPosition = fixedPosition;
		}
		else
		{
			InGameRewardScreenFix.Current.EnableRewardCamera();
			PopupGoFullScreen.CameraToUse = InGameRewardScreenFix.Current.RewardCamera;

			transform.parent = InGameRewardScreenFix.Current.RewardCamera.transform;
			transform.localPosition = new Vector3(0f, 0f, 1000f);
		}

		Fader.Play(true);

		if (item.ForSale)
		{
			// Example: Price 200 and SalePrice 150 give (1 - 0.75) * 100 = 25, shown as "-25%";
			// Convert.ToInt32 rounds to the nearest integer, with halves going to even.
			float SaleItemPercentage = (1-((float)item.SalePrice/item.Price))*100;
			string displayPercent = "-" + Convert.ToInt32(SaleItemPercentage) + "%";
			SaleLabel.text = displayPercent;
			SaleTween.PlayForward();
		}
		
		switch (buyType) 
		{
		case PopupScreenType.WatchAd:
			VideoAdButton.SetActive(true);
			break;

		case PopupScreenType.GoToStore:
			GotoStoreButton.SetActive(true);
			break;

		case PopupScreenType.BuyOnScreen:
		{
			BuyButton.SetActive(true);
			// Only Coin and Crystal show a balance and subscribe to balance changes; any other
			// currency shows neither.
			switch (item.Currency)
			{
			case AssetCurrency.Coin:
				BuyCurrencies[0].SetActive(true);
				UserCurrencies[0].SetActive(true);
				UserCoinLabel.text = MusiLocalUser.LocalUser.CoinCount.ToString();
				UserCoinLabel.gameObject.SetActive(true);
				MusiLocalUser.OnCoinCountChanged += OnCoinCountChanged;
				UserMoney.SetActive(true);
				break;
				
			case AssetCurrency.Crystal:
				BuyCurrencies[1].SetActive(true);
				UserCurrencies[1].SetActive(true);
				UserCrystalLabel.text = MusiLocalUser.LocalUser.CrystalCount.ToString();
				UserCrystalLabel.gameObject.SetActive(true);
				MusiLocalUser.OnCrystalCountChanged += OnCrystalCountChanged;
				UserMoney.SetActive(true);
				break;
			}
			
			AddonAsset itemAsAddon = item as AddonAsset;
			// Addons whose BaseItem is not -1 get the green buy texture.
			if (itemAsAddon != null && itemAsAddon.BaseItem != -1)
			{
				BuyButton.GetComponent<UITexture>().mainTexture = GreenBuyButton;
			}
		}
			break;

			case PopupScreenType.RealCurrency:
				BuyButton.SetActive(true);
				break;
		}

		GameObject model = Instantiate(item.StorePrefab) as GameObject;

		model.transform.parent = ItemContainer.transform;
		model.transform.rotation = Quaternion.identity;
		model.transform.localPosition = Vector3.zero;
		model.transform.localScale = Vector3.one * firstPreviewShipScale;

		if (model.GetComponentInChildren<RotateObject>() != null) {
			model.GetComponentInChildren<RotateObject>().enabled = true;
		}

		ParticleSystem[] particleSystems = model.GetComponentsInChildren<ParticleSystem>();

		if(particleSystems != null)
		{
			for(int i=0; i<particleSystems.Length; i++)
			{
				Material mat = Instantiate(particleSystems[i].GetComponent<Renderer>().material) as Material;
				mat.renderQueue = 4000;
				particleSystems[i].GetComponent<Renderer>().material = mat;
			}
		}

		yield return null;

		if (item.ForSale){
			// Seconds from local now to SaleEnd, rounded; an already ended sale gives a negative
			// count.
			Timer.StartTimer(Convert.ToInt32((item.SaleEnd - DateTime.Now).TotalSeconds));
			Timer.gameObject.SetActive(true);
		}

		Utils.SetLayerRecursively(model, 5); 
		transform.localScale = Vector3.one;	



		ItemNameLabel.text = item.Name;
		
		// Unlike the unlock flow, the label keeps its existing text when both desc and
		// LongDescription are empty.
		if(!String.IsNullOrEmpty(desc))
		{
			ItemDescriptionLabel.text = desc;
		}
		else if( !String.IsNullOrEmpty(item.LongDescription) )
		{
			ItemDescriptionLabel.text = item.LongDescription;
		}
		

		// Crystal-category items show their preformatted DisplayedPrice and enable the label;
		// other items show SalePrice while on sale, else Price.
		if (item.Category == AssetCategory.Crystal)
		{
			CrystalAsset crystal = item as CrystalAsset;
			if (crystal != null)
			{
				ItemPriceLabel.text = crystal.DisplayedPrice;
				ItemPriceLabel.enabled = true;
			}
		}
		else if (item.ForSale){
			ItemPriceLabel.text = item.SalePrice.ToString();
		}
		else{
			ItemPriceLabel.text = item.Price.ToString();
		}
	}
	

	public void GotoStoreButtonClicked()
	{
		// Enabling the blocking collider stops further clicks; nothing in this class disables it
		// again before the popup is destroyed.
		BlockInput.enabled = true;
		StoreScreen.OpenOrSetRedirect(item);
	}
	
	public void VideoAdButtonClicked()
	{
		BlockInput.enabled = true;
		ShowAd(AdType.Rewarded, 100);
	}

	void ShowAd(AdType type, int baseChance, float delay = 0f, bool skipNextAds = false, bool timeOut = false)
	{
		Popup LoadingPopup = null;
		// Closed grants the item through BuyWithAdEnumerator and then refreshes the ammo
		// indicator; Failed shows the error; any other result does nothing.
		AdManager.Current.TryToShowAd(AdType.Rewarded, 100, (res) => {
			if (LoadingPopup != null) {
				LoadingPopup.Close("Ad result came back");
			}

			switch (res) {
			case AdResult.Closed:
				Work.Do(BuyWithAdEnumerator()).ContinueWith(_ => Ship.Current.InitAmmoIndicator());
				break;
			case AdResult.Failed:
				GetItemError(); 
				break;
			}
		}, 0f, true);
	}
	
	private IEnumerator BuyWithAdEnumerator()
	{
		// Waits for the purchase work; RanToCompletion switches to the same feedback layout
		// BuyCallback uses, and any other status shows the error.
		var workOfBuy = Cache3.BuyItem(item, skipMessageOnSuccess: true);
		
		yield return workOfBuy;
		
		if (workOfBuy.Status == WorkStatus.RanToCompletion)
		{
			Piedestal.SetActive(false);
			LoadingCircle.SetActive(false);
			// Moving ItemContainer under FeedbackContainer shows the preview inside the feedback
			// window.
			ItemContainer.transform.parent = FeedbackContainer.transform;
			ItemContainer.transform.localPosition = Vector3.zero;
			FeedbackWindow.SetActive(true);
			CloseButton.SetActive(false);
		}
		else
		{
			GetItemError();
		}
	}
	
	public void BuyButtonClicked()
	{	
		BlockInput.enabled = true;
		// The button hides and the loading circle shows until BuyCallback runs.
		BuyButton.SetActive(false);
		LoadingCircle.SetActive(true);
		item.Buy(BuyCallback, false);
	}
	
	void BuyCallback(PurchaseResult result)
	{
		if (result == PurchaseResult.Success)
		{
			// Ownership is set on the instance AssetManager returns for the item's Id, which is
			// looked up rather than assumed to be the same object as item.
			AssetManager.Current.GetItemById(item.Id).PlayerHas = true;
			
			switch (item.Category)
			{
			case AssetCategory.Addon:
				AssetManager.ActiveAddon = item as AddonAsset;
				break;
				
			case AssetCategory.Ship:
				AssetManager.ActiveShip = item as ShipAsset;
				break;
			case AssetCategory.Ammo:
				Ship.Current.InitAmmoIndicator();
				break;
			default:
				break;
			}
			
			
			// Sends the active ship and addon to WebService, with -1 standing for no addon.
			int newAddonId = AssetManager.ActiveAddon == null ? -1 : AssetManager.ActiveAddon.Id;
			WebService.ModifyActiveSetup(AssetManager.ActiveShip.Id, newAddonId);
			
			Piedestal.SetActive(false);
			LoadingCircle.SetActive(false);
			ItemContainer.transform.parent = FeedbackContainer.transform;
			ItemContainer.transform.localPosition = Vector3.zero;
			FeedbackWindow.SetActive(true);
			CloseButton.SetActive(false);
		}
		else
		{
			GetItemError();
		}
	}
	
	void GetItemError()
	{
		LoadingCircle.SetActive(false);
		// Hides the preview and shows the error popup; the one-shot listener closes this whole
		// popup when the error popup closes.
		ItemContainer.SetActive(false);
		ErrorPopup.SetActive(true);
		
		EventDelegate.Add(ErrorPopup.GetComponent<ErrorFeedbackPopup>().OnPopupClosed, CloseButtonClicked, true);
	}
	
	public void InactivateBuyButton()
	{
		// Grays the buy button and turns off its collider so it can no longer be clicked.
		BuyButton.GetComponent<UITexture>().mainTexture = GrayBuyButton;
		BuyButton.GetComponent<BoxCollider>().enabled = false;
	}
	
	void OnApplicationPause (bool isPaused)
	{
		if (!isPaused) {
			// On resume the countdown is rebuilt from SaleEnd, so time spent paused is counted;
			// this runs whether or not the item is on sale.
			Timer.RestartTimerFrom ( Convert.ToInt32 ((item.SaleEnd - DateTime.Now).TotalSeconds));
		}
	}
	
	void CloseFromFailedPurchase(object sender, PopupClosedEventArgs e) 
	{
		CloseButtonClicked();
	}
	
	public void CloseButtonClicked()
	{
		// Hides the model and feedback, reverses the sale badge and fades out; OnWindowClosed runs
		// once when the fade ends.
		BlockInput.enabled = true;
		ModelContainer.SetActive(false);
		FeedbackContainer.SetActive(false);
		
		SaleTween.PlayReverse();
		EventDelegate.Add(Fader.onFinished, OnWindowClosed, true);
		Fader.Play(false);
	}
	
	void OnWindowClosed()
	{
		// Restores whatever the matching InitE branch changed: menu input in the menu scene,
		// otherwise the reward camera is hidden.
		if (movingscript.CurrentLevel == Scene.Menu)
		{
			MenuManager.Current.BlockInput(false);
		}
		
		else
		{
			InGameRewardScreenFix.Current.RewardCamera.gameObject.SetActive(false);
		}
		
		// The manager is notified before the popup's GameObject is destroyed.
		EventDelegate.Execute(PopupScreenManager.Current.OnFinished);
		Destroy(gameObject);
	}
}
