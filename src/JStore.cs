/*
 * Turns a left mouse press over one of six store buttons into a purchase request. Update passes
 * the press position to MovingControls, which tests each button's screen rectangle and sends the
 * matching product id from InAppPurchaseManager.allSkus (indexes 0 to 5) to
 * GoogleIAB.purchaseProduct.
 */
using UnityEngine;

public class JStore : MonoBehaviour {

	private GUITexture Store_Text;
	private GUITexture noads;
	private GUITexture unlockguns;
	private GUITexture unlockgunslevels;
	private GUITexture Exit_BT;
	private GUITexture Buy1;
	private GUITexture Buy2;
	private GUITexture Buy3;
	public GUITexture btn1;
	public GUITexture btn2;
	public GUITexture btn3;
	public GUITexture btn4;
	public GUITexture btn5;
	public GUITexture btn6;
	private 	bool onTimeclick;
	private bool mgamesclicked;
	public GameObject storeObj;

	void Start ()
	{
		
		checkLocks ();
	
		// onTimeclick starts false each time the store loads and is set true after any purchase
		// request.
		onTimeclick = false;
	}


	void  checkLocks  (  ){
	
	}


	// Update is called once per frame
	void Update () {

		if ( Input.GetMouseButtonDown(0))
		{
			// mousePosition is in screen pixels from the bottom-left, the same space GetScreenRect
			// reports, so no conversion is needed.
			MovingControls(Input.mousePosition);
		}
	}

	
	/// <summary>
	/// The checks are separate ifs rather than else-ifs, so overlapping buttons would each send a
	/// request for a single click.
	/// </summary>
	void  MovingControls ( Vector2 position  ){


		if ( btn1.GetScreenRect().Contains(position)){
			
			// Button N maps to allSkus[N-1], so the array needs at least six entries.
			GoogleIAB.purchaseProduct(InAppPurchaseManager.allSkus[0]);
			Debug.Log ("Btn Click1");
			onTimeclick = true;
		}
		
		if ( btn2.GetScreenRect().Contains(position)){

			GoogleIAB.purchaseProduct(InAppPurchaseManager.allSkus[1]);
			Debug.Log ("Btn Click2");
			 onTimeclick = true;
		}
		
		
		if ( btn3.GetScreenRect().Contains(position)){

			GoogleIAB.purchaseProduct(InAppPurchaseManager.allSkus[2]);
			Debug.Log ("Btn Click3");
			onTimeclick = true;
		}

		if ( btn4.GetScreenRect().Contains(position)){
			
			GoogleIAB.purchaseProduct(InAppPurchaseManager.allSkus[3]);
			Debug.Log ("Btn Click3");
			onTimeclick = true;
		}

		if ( btn5.GetScreenRect().Contains(position)){
			
			GoogleIAB.purchaseProduct(InAppPurchaseManager.allSkus[4]);
			Debug.Log ("Btn Click3");
			onTimeclick = true;
		}

		if ( btn6.GetScreenRect().Contains(position)){
			
			GoogleIAB.purchaseProduct(InAppPurchaseManager.allSkus[5]);
			Debug.Log ("Btn Click3");
			onTimeclick = true;
		}
	
	}
}
