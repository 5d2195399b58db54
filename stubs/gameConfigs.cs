// Stand-in for the ad SDK's configuration behaviour: no ads; the actions it would run for a page
// are printed.
using UnityEngine;

public class gameConfigs : MonoBehaviour
{
	public const string MENU_page = "MENU", INGAME_page = "INGAME", LEVELCOMPLETE_page = "LEVELCOMPLETE", LEVELFAIL_page = "LEVELFAIL";
	public static gameConfigs mee;
	public static bool ForMobile = true;

	void Awake() { mee = this; }

	public void runActions(string page, int count) { print("[ads] " + page + " " + count); }
}
