/*
 * Bridges to a native Android SDK class through JNI. The static constructor caches the current
 * Unity activity; init, pay and exitSDK post their calls onto the Android UI thread, while
 * getProductList calls synchronously and parses the returned JSON into Product objects. On other
 * platforms every method returns at once without touching Java.
 */
using UnityEngine;
using System.Collections.Generic;

public class SDKUnityCore : MonoBehaviour {

    public static AndroidJavaObject mContext;

    /// <summary>
    /// Runs before any static member is used; off Android mContext stays null, and each method's
    /// platform check returns before using it.
    /// </summary>
    static SDKUnityCore() {
        if (Application.platform != RuntimePlatform.Android)
            return; 
        using (AndroidJavaClass actClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            mContext = actClass.GetStatic<AndroidJavaObject>("currentActivity");
        }
    }

    public static void init(string json) {
        if (Application.platform != RuntimePlatform.Android)
            return;        
        // The JNI call is wrapped in a runnable so it executes on the activity's UI thread, and
        // this method returns before it runs.
        AndroidJavaRunnable r = delegate() { 
            using (AndroidJavaClass jc = new AndroidJavaClass("com.ninegame.payment.sdk.SDKUnityCore"))
            {
                jc.CallStatic("initSDK", mContext, json);
            }
            return;
        };
        mContext.Call("runOnUiThread", r);
    }

    /// <summary>    
    /// orderJson    
    /// </summary>    
    /// <param name="json">orderJson</param>    
    public static void pay(string json) {
        if (Application.platform != RuntimePlatform.Android)
            return;    
        AndroidJavaRunnable r = delegate(){
            using (AndroidJavaClass jc = new AndroidJavaClass("com.ninegame.payment.sdk.SDKUnityCore")) 
            {
                jc.CallStatic("pay", mContext, json);
            }
            return;
        };
        mContext.Call("runOnUiThread", r);
    }

    public static List<Product> getProductList() {
        List<Product> productList = new List<Product>();
        // Off Android the result is null, whereas an empty or null JSON string on Android gives an
        // empty list.
        if (Application.platform != RuntimePlatform.Android) {
            return null;
        }
        string productListJSON = string.Empty;
        
        using (AndroidJavaClass jc = new AndroidJavaClass("com.ninegame.payment.sdk.SDKUnityCore")) {
            productListJSON = jc.CallStatic<string>("getProductList");
        }

        if (productListJSON == null || string.Empty == productListJSON) {
            return productList;
        }
        // MiniJSON yields a List<object> whose items are Dictionary<string, object>, read with key
        // names taken from Product's constants.
        List<object> outputProductList = MiniJSON.Json.Deserialize(productListJSON) as List<object>;
        foreach(var outputProduct in outputProductList) {
            Dictionary<string, object> productDict = outputProduct as Dictionary<string, object>;
            Product product = new Product();
            // id, name and currencyId are read without a ContainsKey check, so a product missing
            // one makes the Dictionary indexer throw KeyNotFoundException; type, price, rate and
            // extInfo are optional.
            product.id = productDict[(Product.productId)].ToString();
            if (productDict.ContainsKey(Product.productType))
                product.type = productDict[(Product.productType)].ToString();
            if (productDict.ContainsKey(Product.productPrice))
                product.price = productDict[(Product.productPrice)].ToString();
            if (productDict.ContainsKey(Product.productRate))
                product.rate = productDict[(Product.productRate)].ToString();
            product.name = productDict[(Product.productName)].ToString();
            product.currencyId = productDict[(Product.productCurrentId)].ToString();
            if (productDict.ContainsKey(Product.productExtInfo))
                product.extInfo = productDict[(Product.productExtInfo)].ToString();
            productList.Add(product);
        }
        return productList;
    }

    public static void exitSDK() {
        if (Application.platform != RuntimePlatform.Android)
            return;    
        AndroidJavaRunnable r = delegate() {
            using (AndroidJavaClass jc = new AndroidJavaClass("com.ninegame.payment.sdk.SDKUnityCore"))
            {
                jc.CallStatic("exitSDK", mContext);
            }
            return;
        };
        mContext.Call("runOnUiThread", r);
    }

    // Use this for initialization
    void Start () {

    }

    // Update is called once per frame
    void Update () {

    }
}
