/*
 * Logs one fixed line, prefixed with IAP, to the Unity console for each in-app purchase outcome;
 * every handler is public and parameterless, keeps no state and does nothing else, so the handlers
 * can be called in any order.
 */
using UnityEngine;
using GoogleMobileAds;
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;
using GoogleMobileAds.Api.Mediation;

public class INAPPTest : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

	public void onInitialized()
	{
		Debug.Log ("IAP onInitialized"); }

	public void onProductRequestSuccess()
	{
		Debug.Log ("IAP onProductRequestSuccess");
	}

	public void onProductRequestFailure()
	{
		Debug.Log ("IAP onProductRequestFailure");
	}

	public void onSuccess()
	{
		Debug.Log ("IAP onSuccess");
	}
	public void onFailure()
	{
		Debug.Log ("IAP onFailure");
	}

	public void onCanceled()
	{
		Debug.Log ("IAP onCanceled");
	}


	public void onRestored()
	{
		Debug.Log ("IAP onRestored");
	}

	public void onRestoreComplete()
	{
		Debug.Log ("IAP onRestoreComplete");
	}
	
}
