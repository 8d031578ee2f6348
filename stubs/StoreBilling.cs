// Stand-in for the app store's billing (crystal packs bought with real money): takes no payment
// and answers unpaid. Only a test's own call may set Pays.
using System;

public static class StoreBilling
{
    public static bool Pays;

    public static void Purchase(Item item, Action<bool> onPaid)
    {
        onPaid(Pays);
    }
}
