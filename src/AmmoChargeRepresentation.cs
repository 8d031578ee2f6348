/*
 * Draws an ammo count as a row of bar sprites. The count is clamped and turned into tenths of the
 * maximum. Whole tenths fill bars from the end of the array backwards, and the fractional part
 * partly fills the next bar. All bars then get one color, chosen by comparing the fraction against
 * percentage thresholds.
 */
using UnityEngine;

public class AmmoChargeRepresentation : MonoBehaviour 
{
    public Color LotsOfAmmoColor;
    public Color LittleAmmoColor;
    public Color VeryLowAmmoColor;

    public float LotsOfAmmoPercentage;
    public float LittleAmmoPercentage;
    public float VeryLowAmmoPercentage;

    public UISprite[] RepresentationBars;

    public void UpdateRepresentation(int currentAmmo)
    {

        int maxAmmo = AmmoAsset.MaxAmmoCount;

        // Clamping keeps the fraction within 0 to 1, so at most ten whole bars are counted.
        currentAmmo = Utils.Clamp(currentAmmo, 0, maxAmmo);

        float currentPercentage = (float)currentAmmo / maxAmmo;

        float currentPercentageScaled = currentPercentage * 10;

        int barsToBeFIlled = (int)currentPercentageScaled;

        // For example, 37 of 100 gives 0.37, which scales to 3.7: three full bars and a remainder
        // of 0.7.
        float remainder = currentPercentageScaled - barsToBeFIlled; //mennyire legyen felkenve a sáv

        Utils.Printf("currentPercentage: {0}", currentPercentage);
        Utils.Printf("currentPercentageScaled: {0}", currentPercentageScaled);
        Utils.Printf("barsToBeFIlled: {0}", barsToBeFIlled);
        Utils.Printf("remainder: {0}", remainder);

        for (int i = 0; i < RepresentationBars.Length; i++)
        {
            // Every bar is cleared first, because an earlier call may have filled more bars than
            // this one.
            RepresentationBars[i].fillAmount = 0;
        }

        // With ten bars and the 3.7 example, indexes 9, 8 and 7 are filled completely.
        for (int i = RepresentationBars.Length - 1; i > RepresentationBars.Length - barsToBeFIlled - 1; i--) //topból a fontosak, utolsó nem teljesen
        {
            RepresentationBars[i].fillAmount = 1;
        }

        // At full ammo all ten tenths are whole and there is no partial bar. With ten bars the
        // index would otherwise be -1. Below that, in the 3.7 example, index 10-1-3 = 6 gets 0.7.
        if(barsToBeFIlled < 10)
            RepresentationBars[RepresentationBars.Length-1-barsToBeFIlled].fillAmount = remainder; //csak ha nem tele a bar


        // Thresholds are checked from highest to lowest, so the first one the fraction reaches
        // picks the color.
        if (currentPercentage >= LotsOfAmmoPercentage)
        {
            ColorTheRepresentationBars(LotsOfAmmoColor);
        }
        else if(currentPercentage >= LittleAmmoPercentage)
        {
            ColorTheRepresentationBars(LittleAmmoColor);
        }
        else
        {
            ColorTheRepresentationBars(VeryLowAmmoColor);
        }

    }

    void ColorTheRepresentationBars(Color c)
    {
        for (int i = 0; i < RepresentationBars.Length; i++)
        {
            RepresentationBars[i].enabled = false;
            RepresentationBars[i].color = c;
            RepresentationBars[i].enabled = true;
        }
    }
}
