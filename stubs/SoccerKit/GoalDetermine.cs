// Stand-in for the soccer kit's goal judge: raises EventFinishShoot when a shot ends.
using UnityEngine;

public class GoalDetermine : MonoBehaviour
{
	public static GoalDetermine share;
	public static event GoalEvent EventFinishShoot;

	void Awake()
	{
		share = this;
	}

	/// <summary>
	/// The ball bounces off a post; the shot goes on until it ends.
	/// </summary>
	public void hitPole(Area area, Vector3 point)
	{
	}

	internal void FinishShoot(bool isGoal, Area area)
	{
		if (EventFinishShoot != null)
		{
			EventFinishShoot(isGoal, area);
		}
	}
}
