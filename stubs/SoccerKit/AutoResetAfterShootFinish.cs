// Stand-in for the soccer kit's turn reset: after a finished shot, while enableReset, the next
// turn is prepared after a short delay.
using System.Collections;
using UnityEngine;

public class AutoResetAfterShootFinish : MonoBehaviour
{
	public static AutoResetAfterShootFinish instance;

	public bool enableReset = true;
	public float delay = 1f;

	void Awake()
	{
		instance = this;
		GoalDetermine.EventFinishShoot += OnFinishShoot;
	}

	void OnDestroy()
	{
		GoalDetermine.EventFinishShoot -= OnFinishShoot;
	}

	void OnFinishShoot(bool isGoal, Area area)
	{
		if (enableReset)
		{
			Reset(delay);
		}
	}

	public void Reset(float delay)
	{
		StartCoroutine(PrepareNewTurn(delay));
	}

	IEnumerator PrepareNewTurn(float delay)
	{
		yield return new WaitForSeconds(delay);
		if (enableReset)
		{
			Shoot.PrepareNewTurn();
		}
	}
}
