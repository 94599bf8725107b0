/*
 * Handles in-app purchase events. Only a completed purchase does anything: it logs the
 * transaction, product and receipt, then passes the transaction ID, Apple product ID and raw
 * receipt to IOSCall.CallIOSRecharge.
 */
using Nortavik.IAP;
using System.Collections.Generic;
using UnityEngine;

public class IAPDCScript : MonoBehaviour, IIAPDelegate
{
    /// <summary>
    /// The initialization, purchase-start and failure callbacks do nothing.
    /// </summary>
    public void OnIAPInitialized(Dictionary<string, IAPProduct> products) { }
    public void OnIAPInitializeFailed(string error) { }
    public void OnIAPPurchaseStart(IAPProduct product) { }
    public void OnIAPProcessPurchase(IAPProduct product, string transactionID, string receipt)
    {
        // The receipt string is parsed as JSON so its "Store" field can be read.
        SFJSONObject receiptObj = new SFJSONObject(receipt);
        Debug.Log(transactionID);
        Debug.Log(product);
        Debug.Log(product.appleProductId);
        Debug.Log(product.productType);
        Debug.Log(receipt);
        if (receiptObj.get("Store").ToString() == "fake")
        {
            IOSCall.CallIOSRecharge(transactionID, product.appleProductId, receipt);
        }
        else
        {
            IOSCall.CallIOSRecharge(transactionID, product.appleProductId, receipt);
        }
    }
    public void OnIAPPurchaseFailed(IAPProduct product, string failureReason) { }
}
