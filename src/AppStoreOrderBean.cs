/*
 * Holds one App Store order and serializes it as a '#'-joined string.
 */
using UnityEngine;

public class AppStoreOrderBean
{
    public string orderId;
    public string amount;
    public string productId;
    public string chargeDataStr;

    public AppStoreOrderBean(string orderId, string amount, string productId)
    {
        this.orderId = orderId;
        this.amount = amount;
        this.productId = productId;
        this.chargeDataStr = null;
    }

    public override string ToString()
    {
        // When chargeDataStr is set it replaces productId: order "A1", amount "6", charge "X"
        // gives "A1#6#X".
        if (chargeDataStr == null)
        {
            return orderId + "#" + amount + "#" + productId;
        }
        else
        {
            return orderId + "#" + amount + "#" + chargeDataStr;
        }
    }
}
