// Stand-in for the soccer kit's goal judge: raises EventFinishShoot when a shot ends.
using UnityEngine;

public class GoalDetermine : MonoBehaviour
{
	public static GoalDetermine share;
	public static event GoalEvent EventFinishShoot;

	public Area lastPoleHit = Area.None;

	void Awake()
	{
		share = this;
	}

	public void hitPole(Area area, Vector3 point)
	{
		lastPoleHit = area;
	}

	internal void FinishShoot(bool isGoal, Area area)
	{
		if (EventFinishShoot != null)
		{
			EventFinishShoot(isGoal, area);
		}
	}
}
