// Stand-in for the Cytaren ads and billing SDK: ads are not shown, a rewarded video is never watched, and a purchase always ends unpaid.
using System;
using UnityEngine;

public class CytarenSdk
{
	static readonly CytarenSdk s_Instance = new CytarenSdk();

	public static CytarenSdk Instance { get { return s_Instance; } }

	public void ShowBanner(int a, int b) { Debug.Log("CytarenSdk: banner (" + a + ", " + b + ") not shown"); }
	public void CloseBanner() { }
	public void ShowInterstitial() { Debug.Log("CytarenSdk: interstitial not shown"); }

	public static void ShowVideoAd(Action onSuccess) { Debug.Log("CytarenSdk: rewarded video not available"); }

	public void PayFor(string productId) { Debug.Log("CytarenSdk: purchase of " + productId + " not paid"); }

	public static string GetProductIdentifier(string id)
	{
		int sep = id.IndexOf(';');
		return sep < 0 ? id : id.Substring(0, sep);
	}
}
