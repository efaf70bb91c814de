using UnityEngine;

/// <summary>
/// SDKUnity通讯协议定义
/// </summary>
public class SDKUnityProtocolKeys {

    // 发起支付时，orderJson的键key
    /// <summary>
    /// 交易的异步通知地址
    /// </summary>
    public static string NOTIFY_URL = "notify_url";	
    /// <summary>
    /// 支付完成后回跳地址
    /// </summary>
    public static string BACK_URL   = "back_url";
    /// <summary>
    /// 游戏名称
    /// </summary>
    public static string APP_NAME	= "app_name";
    /// <summary>
    /// 附加信息
    /// </summary>
    public static string ATTACH_INFO = "attach_info";
    /// <summary>
    /// 道具ID
    /// </summary>
    public static string PRODUCT_ID = "product_id";
    public static string CP_ORDER_ID = "cp_order_id";

    // 渠道开通时，initJson中需要包含的key
    /// <summary>
    /// 合作伙伴私钥
    /// </summary>
    public static string PRI_KEY	= "private_key";		
    /// <summary>
    /// 合作伙伴公钥
    /// </summary>
    public static string PUB_KEY	= "public_key";
    /// <summary>
    /// 渠道ID
    /// </summary>
    public static string CHANNEL_ID	= "channel_id";
    /// <summary>
    /// 合作伙伴Appid
    /// </summary>
    public static string APP_ID		= "app_id";
}
