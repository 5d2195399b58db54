// Stand-in for the billing plugin (Google In-App Billing): no store is reached, and every
// purchase answers unpaid.
using System;

public static class GoogleIAB
{
	public static void purchaseProduct(string sku) { Console.WriteLine("[billing] purchase " + sku + ": not paid"); }
}
