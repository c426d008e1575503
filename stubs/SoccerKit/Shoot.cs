// Stand-in for the soccer kit's shooter (ball physics and swipe input): the host's shot enters
// here and ends the turn through GoalDetermine.
using System;
using UnityEngine;

public class Shoot : MonoBehaviour
{
	public static Shoot share;
	public static event Action EventDidPrepareNewTurn;

	public GameObject player;
	public float BallPositionX;
	public float BallPositionZ;

	void Awake()
	{
		share = this;
	}

	/// <summary>
	/// The player's swipe, ended with the ball in the given area, in the goal or not.
	/// </summary>
	public void ShootBall(bool isGoal, Area area)
	{
		GoalDetermine.share.FinishShoot(isGoal, area);
	}

	internal static void PrepareNewTurn()
	{
		if (EventDidPrepareNewTurn != null)
		{
			EventDidPrepareNewTurn();
		}
	}
}
