/*
 * Taps the shop's purchase, restore and product-request buttons, which only answer with cancel or
 * failure, then calls the success handler for remove_ads directly.
 */
using UnityEngine;
using Xunit;

// The remove-ads purchase.
public class PurchaseTests : Play
{
    [Fact]
    public void TheStoreNeverSellsAndAPaidPurchaseHidesRemoveAdsForGood()
    {
        Begin();
        string answers = Run("tap shopOpen", "tap Purchase", "tap Restore", "tap getProducts");
        Assert.Contains("IAP onInitialized", answers);
        Assert.Contains("IAP onCanceled", answers);
        Assert.Contains("IAP onRestoreComplete", answers);
        Assert.Contains("IAP onProductRequestFailure", answers);
        Assert.True(Active("Purchase"));

        GameObject.Find("PurchaseHandler").GetComponent<PurchaseHandler>().onSuccess(new Sdkbox.Product { id = "remove_ads" });
        Assert.False(Active("Purchase"));
        // Begin keeps PlayerPrefs, so the Purchase button must stay hidden from what was stored.
        Begin();
        Run("tap shopOpen");
        Assert.False(Active("Purchase"));
    }
}
