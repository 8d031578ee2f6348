/*
 * Publishes the live indicator through a static reference that is set on Awake and cleared on
 * destroy, and shows a fill level tinted by availability.
 */
using UnityEngine;


public class AddonIndicator : MonoBehaviour
{
	public AmmoChargeRepresentation AmmoIndicator;
	public static AddonIndicator Current;
	public UISprite FirstLine;
	public UISprite SecondLine;


	void Awake()
	{
		Current = this;
	}

	void OnDestroy()
	{
		Current = null;
	}

	public void SetFill(float value, bool isAvailable)
	{
		if(isAvailable)
			FirstLine.color = Color.white;
		else
			FirstLine.color = Color.red;

		FirstLine.fillAmount = value;
	}
}
