/*
 * Acts as a persistent singleton that joins the game to in-app billing and an Android activity
 * object, and keeps daily bonus and limited-time offer state. Awake publishes the inspector
 * product ids as GOODS_ID, and callBilling and getBuyIdx then index into it. Purchase callbacks
 * map a product id back to its index and hand that index to GameController.onSuccessBuyMoney.
 * Calls to currentActivity2 are skipped while it is null. The daily bonus streak lives in
 * PlayerPrefs, so it survives restarts.
 */
using UnityEngine;
using System;

public class Platform : MonoBehaviour {
	private const float FAKE_LOADING_TIME = 5f;
	/// <summary>
	/// Six entries, matching GOODS_COUNT and both price tables.
	/// </summary>
	public static int[] COINS_ADD = new int[]{
		20000,	50000,	130000,	300000,	650000,	1000000
	};
    public string[] goods_product_id;
    public string[] giftbag_product_id;
	public const int GOODS_COUNT = 6;
    public static string[] GOODS_ID;
    public static float[] GOODS_PRICE_GP = new float[] {
        1f, 2f, 5f, 10f, 20f, 30f
	};
	public static float[] GOODS_PRICE_UC = new float[]{
		3f, 5f, 10f, 20f, 30f, 49f
	};
	public static bool hasMainMenuShowFullScreen;
	public static bool hasShowDailyBonus;
	public static bool hasWaitFakeLoadingOver;
	public static Platform instance;

	/// <summary>
	/// The offer lasts 24 hours, counted in seconds (86400).
	/// </summary>
	private const int LIMITED_TIME_OFFER_TIME = 24*3600;
		
	private static bool isInit;
	public static float lanuchWaitTime;
	private static float limitedStartTime;
	private static float remainLimitedStartTime;
	private static int remainLimitedTime;
	public static string debug_str = "";
    public int nextBonusDayNumber;

    public static AndroidJavaClass jc;

    public UILabel lebel_timescale;

    public bool is_bill_ready;   

    public static AndroidJavaObject currentActivity2;


	/// <summary>
	/// A second instance destroys its own GameObject. GOODS_ID and the billing start below still
	/// run on that path, because Destroy takes effect at the end of the frame.
	/// </summary>
	void Awake () {
        if (instance != null)
        {
            GameObject.Destroy(this.gameObject);
        }
        else
        {
            instance = this;
            gameObject.name = this.GetType().ToString();
            GameObject.DontDestroyOnLoad(this);
        }
        GOODS_ID = this.goods_product_id;
        is_bill_ready = false;

		OnInit("" + _appId_temp, _appKey);
		AndroidPurchases.StartInAppBilling();

	}
		
	void Update () {
		
	}

	/// <summary>
	/// The static instance is cleared only when the live singleton goes away. A destroyed duplicate
	/// leaves it in place.
	/// </summary>
	void OnDestroy(){
		AndroidPurchases.StopInAppBilling();
		GameData.saveAllData();
		if (this == instance){
			instance = null;
		}
	}

    private static int _appId_temp = 0;
    private static string _appKey = "YOUR_APP_KEY";

    public static void OnInit(string _appId, string _appKey)
	{
        
	}

    private void InitHWPay()
    {
        
    }


    public void InitPayDone()
    {
        is_bill_ready = true;
    }
    

    /// <summary>
    /// The argument is expected as "productId;orderId". For "a;b", the product "a" is looked up and
    /// "b" is passed to DeleteOrderId. Input without a ';' is ignored. An unknown product grants
    /// nothing, but its order id is still deleted.
    /// </summary>
    public void PaySuccess(string _goods_id)
    {
        string[] li = _goods_id.Split(';');
        if(li == null)
        {
            return;
        }
        if(li.Length < 2)
        {
            return;
        }


        int idx = getBuyIdx(li[0]);
        if (idx != -1)
        {
            GameController.onSuccessBuyMoney(idx);
        }

        DeleteOrderId(li[1]);
        
    }

    public void DeleteOrderId(string _orderId)
    {
        if(currentActivity2 != null)
        {
            currentActivity2.Call("deleteOrderId", _orderId);
        }
    }

    public static void ToastText(string _str)
    {
        if (currentActivity2 != null)
        {
            currentActivity2.Call("ToastText", _str);
        }

    }
    


    public static bool callBilling(int id)
    {
        // Rejects any index outside GOODS_ID before asking the SDK to pay, and returns false so
        // the caller knows no payment started.
        if (id<0 ||　id >= GOODS_ID.Length)
        {
            Debug.LogError("callBilling error: wrong id");
            return false;
        }
        CytarenSdk.Instance.PayFor(GOODS_ID[id]);
        return true;

    }

    /// <summary>
    /// Without an activity object, the caller's own price string is returned unchanged as the
    /// fallback.
    /// </summary>
    public static string GetProductInfo(string _product_id, string _price)
    {
        string t_price = _price;
        if (currentActivity2 != null)
        {
            t_price = currentActivity2.Call<string>("getSkuInfo", _product_id);
        }

        return t_price;
    }

    public static int getBuyIdx(string _goods_id)
    {
        for (int i = 0; i < GOODS_ID.Length; i++)
        {
            if (_goods_id.Equals(GOODS_ID[i]))
            {
                return i;
            }
        }
        return -1;
    }


    /// <summary>
    /// Stored with ToShortDateString and read back with DateTime.Parse, so both use the current
    /// culture's short date format. The first read stores today, which makes a new player eligible
    /// at once.
    /// </summary>
    public DateTime nextBonusDate
	{
		get{
			string nextTime = PlayerPrefs.GetString("nextBonusDate", "-");
			if (nextTime.Equals("-")){
				nextTime = DateTime.Now.ToShortDateString();
				PlayerPrefs.SetString("nextBonusDate", nextTime);
			}
			return DateTime.Parse(nextTime);
		}
		set{
			PlayerPrefs.SetString("nextBonusDate", value.ToShortDateString());
		}
	}

	public int lastClaimedDailyBonusDayNumber
	{
		get{
			return PlayerPrefs.GetInt("lastClaimedDailyBonusDayNumber", 0);
		}
		set{
			PlayerPrefs.SetInt("lastClaimedDailyBonusDayNumber", value);
		}
	}

    /// <summary>
    /// Three cases, based on the stored next date: equal to today, the next streak day (last + 1)
    /// is offered. In the future, for example when the clock was set back, nothing is offered, but
    /// the day number is still computed. In the past, a day was missed, so the streak restarts at
    /// day 1 with the next date set to today. Example: last claimed 2 and next date today gives day
    /// 3 and true.
    /// </summary>
    public bool canShowDailyBonus()
    {
        bool isSuccess = false;

        if (System.DateTime.Now.Date == nextBonusDate.Date)
        { //if it's the nextBonusDate day                
            nextBonusDayNumber = lastClaimedDailyBonusDayNumber + 1;
            isSuccess = true;
        }
        else if (System.DateTime.Now.Date < nextBonusDate.Date)
        { //if user time back time
            isSuccess = false;
            nextBonusDayNumber = lastClaimedDailyBonusDayNumber + 1;
        }
        else if (System.DateTime.Now.Date > nextBonusDate.Date)
        { //if user can't login somedays
            nextBonusDayNumber = 1;
            nextBonusDate = System.DateTime.Now.Date;
            lastClaimedDailyBonusDayNumber = 0;
            isSuccess = true;
        }

        return isSuccess;
    }
	
	/// <summary>
	/// -1 marks that no offer is running, matching what getRemainLimitedTime reports.
	/// </summary>
	public static void completeCurrentTimeLimitedOffer(){
		internalSaveTimeLimitedOffer(true);
		remainLimitedTime = -1;
	}
	
	public static void createBilling (){
	}

	public static void disableFakeLoading(){
	}
	
	public static void disableFeatureScreen(){
		
	}

	public static void flurryEvent_onBuyCar (int index){
	}

	public static void flurryEvent_onBuyGun (int index){
	}

	public static void flurryEvent_onBuyRocket (int index){
	}

	public static void flurryEvent_onDailyBonus (int day){
	}

	public static void flurryEvent_onEnterGunner (int missionIndex){
	}


	public static void flurryEvent_onEnterGunnerEndless(){
	}

	public static void flurryEvent_onEnterHighway (int missionIndex){
	}

	public static void flurryEvent_onEnterHighwayEndless (){
	}

	public static void flurryEvent_onExitGunner (int missionIndex, bool isPassed){
	}


	public static void flurryEvent_onExitHighway (int missionIndex, bool isPassed){
	}

	public static void flurryEvent_onUnlockMission (int missionIndex, int qualityType){
	}

    public static bool getAdFree()
    {
        return false;
	}
		
	public static int getDailyBonusDay(){
		return 1;
	}

	public static int getRemainLimitedTime(){
		return -1;
	}
		
	public static void hideFeatureView(){
		
	}
	
	public static void hideFullScreenSmall(){
		
	}
	

	/// <summary>
	/// Runs only once per session. The launch wait is clamped to at least 0.1 seconds, and the
	/// offer countdown is anchored to real time, so it is unaffected by timeScale.
	/// </summary>
	public static void init(){
		if (!isInit){
			isInit = true;

			lanuchWaitTime = 0;
            Debug.Log("lanuchWaitTime:"+lanuchWaitTime);
            if (lanuchWaitTime < 0.1f){
				lanuchWaitTime = 0.1f;
			}
			limitedStartTime = Time.realtimeSinceStartup;
			remainLimitedTime = internaleGetRemainLimitedTime();
			remainLimitedStartTime = remainLimitedTime;
            Debug.Log ("remainLimitedTime:" + remainLimitedTime);
		}
	}
	
	private static int internaleGetRemainLimitedTime(){
		return 5;
	}
	
	private static void internalSaveTimeLimitedOffer(bool isCompleteCurrent){
		Debug.Log("save LTD");
	}
	
	public static bool isFullScreenSmallReady(){
		return false;
	}
	
	public static bool isFullScreenSmallShowing(){
		return false;
	}

	public void onAndroidCreate(string message){
	}

	public void onFullScreenSmallClosed(){
		if (UIExitGameDialog.instance != null){
			UIExitGameDialog.instance.onPlatfomFullScreenSmallClosed();
		}
	}
	
	/// <summary>
	/// Index 0 only grants money. Any higher index also sets ad-free before granting. An unmatched
	/// sku is logged as an error and grants nothing.
	/// </summary>
	public void onPurcaseSuccess(string purchaseSku){
        Debug.Log("unity: onPurcaseSuccess " + purchaseSku);
        for (int i = 0; i < GOODS_ID.Length; i++){
			if (purchaseSku.Equals(GOODS_ID[i])){
				if (i > 0){
					setAdFree ();
				}
				GameController.onSuccessBuyMoney(i);
				return;
			}
		}

		Debug.LogError("onPurcaseSuccess, but goods id return error");
	}
		
	public void quitGame(){
		UISureDialog.instance.showSureDialog1("Are you sure to quit the game?", UIbuttonClick, false);
    }

    /// <summary>
    /// Cancel returns to the previous UI and unregisters this handler from the dialog. Ok quits the
    /// application.
    /// </summary>
    public void UIbuttonClick(GameObject bt)
    {
        if (bt == UISureDialog.instance.uiGetter.btCancel)
        {
            MonoInstance<UISwitcher>.instance.backToLastUI();
            UISureDialog.instance.DestoryShowDialog(UIbuttonClick);
        }
        else if (bt == UISureDialog.instance.uiGetter.btOk)
        {
            Application.Quit();
        }
    }

	public static void rating(){

	}
		
	public static int readCoins(){
        return -1;
    }
	
	public static bool saveCoins(int coins){
        return false;
    }

    public static void setAdFree (){
		
	}
	
	public static void showFeatureView(){
		
	}

	public static void showFeatureView (FeatureViewPosType type){
		
	}
	
	public static void showFullScreenSmall (){
		
	}
	
	public static void showFullScreenSmallExit (){
		
	}

	public static void showMoreGames (){
		
	}

	/// <summary>
	/// Restarts the countdown at the full 24 hours and records both the start value and the
	/// real-time start point.
	/// </summary>
	public static void startTimeLimitedOffer(){
		internalSaveTimeLimitedOffer(false);
		remainLimitedTime = LIMITED_TIME_OFFER_TIME;
		remainLimitedStartTime = remainLimitedTime;
		limitedStartTime = Time.realtimeSinceStartup;
	}

	/// <summary>
	/// Full-screen ads are only worth showing when one is ready and the player has not bought
	/// ad-free.
	/// </summary>
	public static bool willShowFullScreenSamll(){
		return isFullScreenSmallReady() && !getAdFree();
	}
}
