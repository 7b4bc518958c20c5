// Stand-in for the billing plugin. It never sells: a purchase answers cancelled for that item, a
// restore finds nothing, it starts uninitialized and the product list can't be had, each sent with SendMessage to the
// handlers on its own GameObject (PurchaseHandler, INAPPTest), as the plugin's callbacks are.
using UnityEngine;

namespace Sdkbox
{
    public class Product
    {
        public string id;
        public string name;
    }

    public class IAP : MonoBehaviour
    {
        void Start() { gameObject.SendMessage("onInitialized", false); }

        public void getProducts() { gameObject.SendMessage("onProductRequestFailure", "no store on this device"); }

        public void purchase(string name) { gameObject.SendMessage("onCanceled", new Product { id = name, name = name }); }

        public void refresh() { getProducts(); }

        public void restore() { gameObject.SendMessage("onRestoreComplete", "nothing to restore"); }
    }
}
