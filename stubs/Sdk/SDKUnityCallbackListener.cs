// Stand-in for the 9game payment SDK's SDKUnityCallbackListener: OnPaySuccess(productId) would be raised by a completed payment; no payment completes here.
using System;

public class SDKUnityCallbackListener
{
	public static Action<string> OnPaySuccess;
}
