/*
 * Declares default in-app purchase contracts: a processor checks whether a SKU is valid, supplies
 * an Android public key and receives completed results, and each result exposes a product id and
 * can be finished.
 */
namespace GoogleMobileAds.Api
{
    public interface IDefaultInAppPurchaseProcessor
    {
        void ProcessCompletedInAppPurchase(IInAppPurchaseResult result);
        bool IsValidPurchase(string sku);
        string AndroidPublicKey
        {
            get;
        }

    }

    public interface IInAppPurchaseResult
    {
        string ProductId
        {
            get;
        }

        void FinishPurchase();
    }
}
