// Stand-in for the soccer kit's AI shooter: its shot is drawn from UnityEngine.Random against the
// keeper level, then ends like the player's.
using UnityEngine;

public class ShootAI : MonoBehaviour
{
	public static ShootAI shareAI;

	public GameObject player;
	public float _zVelocity;
	public bool waitForAnimationForEnableTouch;
	public bool willBeShootByUser = true;
	public bool changeToRivalSkin;

	void Awake()
	{
		shareAI = this;
	}

	/// <summary>
	/// The host's swipe is the input here, so touch needs no switching.
	/// </summary>
	public void disableTouch()
	{
	}

	public void enableTouch()
	{
	}

	/// <summary>
	/// Scores unless a roll of 0 to 9 falls under the keeper level; a goal lands in a random area.
	/// </summary>
	public void shoot()
	{
		bool isGoal = Random.Range(0, 10) >= GoalKeeperLevel.share.level;
		Area area = isGoal ? (Area)Random.Range(0, (int)Area.None) : Area.None;
		GoalDetermine.share.FinishShoot(isGoal, area);
	}
}
