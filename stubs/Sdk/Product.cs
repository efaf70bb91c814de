// Stand-in for the 9game payment SDK's Product: one purchasable item, with the key names of its JSON fields.
public class Product
{
	public static string productId = "productId";
	public static string productType = "productType";
	public static string productPrice = "productPrice";
	public static string productRate = "productRate";
	public static string productName = "productName";
	public static string productCurrentId = "productCurrentId";
	public static string productExtInfo = "productExtInfo";

	public string id;
	public string type;
	public string price;
	public string rate;
	public string name;
	public string currencyId;
	public string extInfo;
}
