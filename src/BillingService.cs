/*
 * Static helpers map a coin amount to a Purchaser product, start its purchase, and poll for the
 * result.
 */
using System;
using UnityEngine;
using CompleteProject;

[Serializable]
public class BillingService : MonoBehaviour
{
    [NonSerialized]
    public static Purchaser PurchaseHandler;

    public void Start()
    {
		
    }

    public void Update() 
    {   
    }

    public static void billingCoin(int item)
    {
		// Any amount other than 2000, 7000 or 18000 buys the 300-coin product.
		string sk = Purchaser.Coin300;

		if      (item == 2000)  sk = Purchaser.Coin2000;
		else if (item == 7000)  sk = Purchaser.Coin7000;
		else if (item == 18000) sk = Purchaser.Coin18000;

	   	Purchaser.BuyProductID(sk);
    }

    public static string hasCoinPurchased()
    {
		string status = Purchaser.GetStatus();
		
		// A final status is cleared once returned, so later polls start fresh.
		if((status == "success") || (status == "failed"))
	   		Purchaser.ResetStatus();

		return status;
    }
}
