// Stand-in for the action-camera asset: no camera; only the state and the time scale that its
// callers use.
using UnityEngine;

public class AS_ActionCamera : MonoBehaviour
{
	public bool InAction;

	public void ClearTarget() { InAction = false; }

	public void SlowmotionNow(float scale, float duration)
	{
		Time.timeScale = scale;
		if (duration > 0) Invoke("EndSlowmotion", duration);
	}

	void EndSlowmotion() { Time.timeScale = 1; }
}
