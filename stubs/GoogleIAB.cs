// Stand-in for Prime31's Google Play billing plugin (GoogleIAB and its manager's events): no store is reached
// and nothing is ever paid, so no sku is ever owned through it and every purchase fails.
using System;
using Prime31;

public static class GoogleIAB
{
    public static void queryInventory(string[] skus)
    {
        Console.WriteLine("billing: inventory of " + skus.Length + " skus: none owned");
    }

    public static void purchaseProduct(string sku)
    {
        Console.WriteLine("billing: " + sku + " not paid");
        GoogleIABManager.PurchaseFailed("not paid");
    }
}

namespace Prime31
{
    public static class GoogleIABManager
    {
        public static event Action<string, int> purchaseFailedEvent;
#pragma warning disable CS0067 // billing here never fails to answer a query
        public static event Action<string> queryInventoryFailedEvent;
#pragma warning restore CS0067

        // 1: the user did not pay.
        internal static void PurchaseFailed(string error) => purchaseFailedEvent?.Invoke(error, 1);
    }
}
