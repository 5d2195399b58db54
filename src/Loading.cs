using UnityEngine;

/// <summary>
/// The "Loading" scene: NewMission names the level here, and Start loads it.
/// </summary>
public class Loading : MonoBehaviour {

	public static string leveltoLoad;

	void Start () {
		Application.LoadLevel(leveltoLoad);
	}
}
