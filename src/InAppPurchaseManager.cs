/// <summary>
/// Store product ids, one for each of JStore's buttons btn1 to btn6.
/// </summary>
public class InAppPurchaseManager {

	public static string[] allSkus = new string[] {"YOUR_PRODUCT_ID_1", "YOUR_PRODUCT_ID_2", "YOUR_PRODUCT_ID_3", "YOUR_PRODUCT_ID_4", "YOUR_PRODUCT_ID_5", "YOUR_PRODUCT_ID_6"};
}
