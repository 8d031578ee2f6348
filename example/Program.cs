// Starts the game's in-game scene without Unity, plays frames with a player's inputs and prints
// what the HUD shows. Arguments: the player's ammo and the points collected (default 47 120).
using System;
using System.Linq;
using UnityEngine;

static class Program
{
    static void Main(string[] args)
    {
        // Ammo defaults to 47 and points to 120 when no argument is given; a non-numeric argument
        // makes int.Parse throw.
        int ammo = args.Length > 0 ? int.Parse(args[0]) : 47;
        int points = args.Length > 1 ? int.Parse(args[1]) : 120;
        // The login must come first, because InitAmmoIndicator below reads the local user's
        // AmmoCount.
        Scenes.LogIn(500, 20, ammo);
        Scenes.BuildInGame();
        // Ship.Current is set in Ship's Awake, so this call has to follow the scene build.
        Ship.Current.InitAmmoIndicator();
        EngineLoop.Step(0.1f);
        Show("Ammo " + ammo);

        // The steps after this use add up to 0.5 s and then 2.5 s, measured against the ship's 2 s
        // cooldown. Progress is the elapsed time divided by Cooldown, so 0.5 s gives 0.25 and 2.5
        // s clamps to 1.
        Ship.Current.GetComponent<AddonCaster>().UseAddon(EventArgs.Empty);
        EngineLoop.Step(0.5f);
        Show("Addon used, 0.5 s later");
        EngineLoop.Step(2f);
        Show("2 s more");

        // The score is raised here directly, apart from the points pool, which is only told how
        // many points came in.
        ScoreManager.Current.Score += points;
        PointsPoolManager.Current.OnPointCollected(points);
        EngineLoop.Step(0.05f);
        EngineLoop.Step(0.05f);
        Show(points + " points collected");
        // Twenty steps of 0.05 s add up to 1 s, the length of each points label clip.
        for (int i = 0; i < 20; i++)
            EngineLoop.Step(0.05f);
        Show("1 s later");
    }

    static void Show(string title)
    {
        var indicator = AddonIndicator.Current;
        // GetComponentsInChildren without arguments skips inactive children, so labels on inactive
        // objects are left out.
        var labels = PointsPoolManager.Current.GetComponentsInChildren<GainedPointPoolObject>();
        Console.WriteLine("== " + title);
        Console.WriteLine("ammo bars:     " + string.Join(" ", indicator.AmmoIndicator.RepresentationBars.Select(b => b.fillAmount.ToString("0.##"))));
        // Bar 9 is the last of the ten bars.
        Console.WriteLine("bar colour:    " + Describe(indicator.AmmoIndicator.RepresentationBars[9].color));
        Console.WriteLine("addon line:    " + indicator.FirstLine.fillAmount.ToString("0.##") + " " + Describe(indicator.FirstLine.color));
        Console.WriteLine("ammo used:     " + IngameInfo.Current.AmmoConsumed);
        Console.WriteLine("score shown:   " + ScoreManager.Current.DisplayedScore);
        Console.WriteLine("points labels: " + string.Join(" ", labels.Select(l => l.Label.text)));
    }

    static string Describe(Color c)
    {
        // The white and red checks come first, because white also has r and g at 1 and would
        // otherwise read as yellow.
        return c.Equals(Color.white) ? "white" : c.Equals(Color.red) ? "red" : c.g == 1f && c.r == 0f ? "green" : c.r == 1f && c.g == 1f ? "yellow" : c.ToString();
    }
}
