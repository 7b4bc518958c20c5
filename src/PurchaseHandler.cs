/*
 * Wraps the Sdkbox IAP component found in the scene. The public methods forward product, purchase,
 * refresh and restore requests to it, and the on-methods handle its results. Successful purchases
 * and restores store the remove_ads flag and hide every remove-ads button. Products other than
 * RemoveAdProductId also raise a static event. Logging happens only when ActiveDebugLogs is set.
 */
using UnityEngine;
using UnityEngine.UI;

public class PurchaseHandler : MonoBehaviour
{
	public Text messageText;

	private Sdkbox.IAP _iap;

	private string mLogBuffer;

	public string RemoveAdProductId;

	public GameObject[] RemoveAdsButton;

	[Header("******For IAP Logs******")]
	public bool ActiveDebugLogs;

	/// <summary>
	/// Static, so subscribers hear from any instance; the arguments are the product name, then the
	/// id.
	/// </summary>
	public static System.Action<string, string> ItemPurchasedSuccessFully;

	public static System.Action<string, string> ItemRestoredSuccessFully;

	private const int MAX_LOG_LINE = 5;

	private void Start()
	{
		// Looked up once here; if none is found, every request method below does nothing.
		_iap = Object.FindObjectOfType<Sdkbox.IAP>();
		if (_iap == null)
		{
		}
		// The stored flag keeps the buttons hidden on later launches.
		if (PlayerPrefs.GetInt("remove_ads") == 1)
		{
			RemoveAdBtn(isActive: false);
		}
	}

	public void getProducts()
	{
		if (_iap != null)
		{
			_iap.getProducts();
		}
	}

	public void Purchase(string item)
	{
		if (_iap != null)
		{
			_iap.purchase(item);
		}
	}

	public void Refresh()
	{
		if (_iap != null)
		{
			_iap.refresh();
		}
	}

	public void Restore()
	{
		if (_iap != null)
		{
			_iap.restore();
		}
	}

	public void onInitialized(bool status)
	{
		if (ActiveDebugLogs)
		{
			Debug.Log("IAP initialized status : " + status);
		}
	}

	public void onSuccess(Sdkbox.Product product)
	{
		if (ActiveDebugLogs)
		{
			Debug.Log("Item puchased successfully : " + product.id);
		}
		// The remove-ads product raises no event; it only sets the flag and hides the buttons.
		if (product.id == RemoveAdProductId)
		{
			PlayerPrefs.SetInt("remove_ads", 1);
			RemoveAdBtn(isActive: false);
		}
		else
		{
			PlayerPrefs.SetInt("remove_ads", 1);
			RemoveAdBtn(isActive: false);
			if (ItemPurchasedSuccessFully != null)
			{
				ItemPurchasedSuccessFully(product.name, product.id);
			}
		}
	}

	public void onFailure(Sdkbox.Product product, string message)
	{
		if (ActiveDebugLogs)
		{
			Debug.Log("Failed to purchase item : " + product.id);
		}
	}

	public void onCanceled(Sdkbox.Product product)
	{
		if (ActiveDebugLogs)
		{
			Debug.Log("Item Canceled : " + product.id);
		}
	}

	/// <summary>
	/// Handles a restore the same way onSuccess handles a purchase, but raises the restored event.
	/// </summary>
	public void onRestored(Sdkbox.Product product)
	{
		if (ActiveDebugLogs)
		{
			Debug.Log("Item restored successfully : " + product.id);
		}
		if (product.id == RemoveAdProductId)
		{
			PlayerPrefs.SetInt("remove_ads", 1);
			RemoveAdBtn(isActive: false);
		}
		else
		{
			PlayerPrefs.SetInt("remove_ads", 1);
			RemoveAdBtn(isActive: false);
			if (ItemRestoredSuccessFully != null)
			{
				ItemRestoredSuccessFully(product.name, product.id);
			}
		}
	}

	public void onProductRequestSuccess(Sdkbox.Product[] products)
	{
		foreach (Sdkbox.Product product in products)
		{
		}
	}

	public void onProductRequestFailure(string message)
	{
		if (ActiveDebugLogs)
		{
			Debug.Log("Product request failed with message : " + message);
		}
	}

	public void onRestoreComplete(string message)
	{
		if (ActiveDebugLogs)
		{
			Debug.Log("Retore completed : " + message);
		}
	}

	/// <summary>
	/// Applies isActive to every button in the array; the log line prints the same text whatever
	/// the value.
	/// </summary>
	private void RemoveAdBtn(bool isActive)
	{
		Debug.Log("Remove Ad button deactive");
		for (int i = 0; i < RemoveAdsButton.Length; i++)
		{
			RemoveAdsButton[i].SetActive(isActive);
		}
	}
}
