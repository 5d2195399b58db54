// Stand-in for the ad SDK's promo buttons: nothing is drawn; showing and hiding are printed.
using UnityEngine;

public class PlusButtonsAPIExample : MonoBehaviour
{
	public static PlusButtonsAPIExample mee;

	void Awake() { mee = this; }

	public void ShoweButtons() { print("[ads] promo buttons shown"); }
	public void HideButtons() { print("[ads] promo buttons hidden"); }
}
