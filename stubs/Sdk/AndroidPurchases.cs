// Stand-in for the Android in-app billing plugin: the billing service is not started (purchases stay unpaid).
public static class AndroidPurchases
{
	public static void StartInAppBilling() { }
	public static void StopInAppBilling() { }
}
