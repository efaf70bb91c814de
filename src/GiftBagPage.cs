/*
 * A pop-up that sells one of two bundles. Awake wires the close button and both buy buttons and
 * sets the price labels, and UpdateState shows either the gold or the crazy set of objects. A buy
 * button starts a payment for product index 0 or 1 of Platform.instance.giftbag_product_id.
 * OnsuccessBuy then grants the matching bundle and hides the page. Instance finds the page once
 * and caches it.
 */
using System;
using UnityEngine;

public class GiftBagPage : MonoBehaviour {

    public GameObject[] GoldObj;
    public GameObject[] CrazyObj;
    public UISprite Title;
    public GameObject Colsebtn;
    public GameObject CrazyBuybtn,  GoldBuybtn;
    
    private BoxCollider Collider_crazy, Collider_gold;
    private static GiftBagPage _instance;
    public UILabel goldprice;
    public UILabel crazyprice;
   void Awake() {
       UIBase.AddBtnDelegateEvent(Colsebtn, event_cancel);
       UIBase.AddBtnDelegateEvent(CrazyBuybtn, event_btn);
       UIBase.AddBtnDelegateEvent(GoldBuybtn, event_btn);
        goldprice.text = "$ 10      20";
        crazyprice.text = "$ 2      4";

    }
    void OnDestroy () {

        UIBase.RemoveBtnDelegateEvent(Colsebtn, event_cancel);
        UIBase.RemoveBtnDelegateEvent(CrazyBuybtn, event_btn);
        UIBase.RemoveBtnDelegateEvent(GoldBuybtn, event_btn);
    }
    /// <summary>
    /// Any sender other than CrazyBuybtn falls to index 1, so GoldBuybtn pays for the gold product.
    /// </summary>
    void event_btn (GameObject btn) {
        
        if(btn == CrazyBuybtn) {
			CytarenSdk.Instance.PayFor (Platform.instance.giftbag_product_id[0]);
        } else 
        {
			CytarenSdk.Instance.PayFor (Platform.instance.giftbag_product_id[1]);
        }
    }
    void OnEnable() {
        SDKUnityCallbackListener.OnPaySuccess += PayOnsuccess;
    }
    void OnDisable() {
        SDKUnityCallbackListener.OnPaySuccess -= PayOnsuccess;
    }
    void PayOnsuccess(string ID) {
            string Model = CytarenSdk.GetProductIdentifier(ID);
            OnsuccessBuy(Model);
        }
	
    /// <summary>
    /// An ID that matches neither product grants nothing, yet the page still hides.
    /// </summary>
    public void OnsuccessBuy(string ID)
   {
		if (ID.Equals(Platform.instance.giftbag_product_id[0]))
        GameController.CrazyGift();
        else if (ID.Equals(Platform.instance.giftbag_product_id[1]))
        GameController.GoldGift();
       gameObject.SetActive(false);            
    }
	

   /// <summary>
   /// Both groups are always toggled, so only one offer is visible: with isgold false, every
   /// GoldObj hides and every CrazyObj shows.
   /// </summary>
   public void UpdateState(bool isgold) {
       if(!isgold) {
           
           for(int i=0;i<GoldObj.Length;i++) {
                GoldObj[i].SetActive(false);
           }
           for (int j = 0; j < CrazyObj.Length; j++)
           {
               CrazyObj[j].SetActive(true);
           }
       } else {
            for (int j = 0; j < CrazyObj.Length; j++)
            {
                CrazyObj[j].SetActive(false);
            }
            for (int i = 0; i < GoldObj.Length; i++)
            {
                GoldObj[i].SetActive(true);
            }
       }
   }
    void event_cancel(GameObject btn) {
        gameObject.SetActive(false);
    }
    public static GiftBagPage Instance {
        get {
            // FindObjectOfType skips inactive objects, so the first lookup needs the page active;
            // after that, the cached reference survives the page hiding itself.
            if (_instance == null) {
                _instance = FindObjectOfType<GiftBagPage>();
            }
            return _instance;
        }
    }
}
