// Stand-in for the store's billing service: it knows no prices, and a purchase is never paid
// unless a test approves that product first through approvedProductId.
using System;
using NLib;
using Console = NLib.Console;

public class InAppManager : MonoSingleton<InAppManager>
{
    /// <summary>
    /// The product the next purchase call pays for; it is used up by that purchase.
    /// </summary>
    public string approvedProductId;

    public void getLocalizedInfo(string productId, out string currencyCode, out string price)
    {
        currencyCode = string.Empty;
        price = string.Empty;
    }

    public void purchase(string productId, Action onSuccess)
    {
        if (false == string.IsNullOrEmpty(productId) && productId == approvedProductId)
        {
            approvedProductId = null;
            Console.trace("InApp stand-in: " + productId + " paid");

            if (onSuccess != null)
            {
                onSuccess();
            }
        }
        else
        {
            Console.trace("InApp stand-in: " + productId + " unpaid");
        }
    }
}
