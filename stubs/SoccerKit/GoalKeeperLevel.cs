// Stand-in for the soccer kit's keeper difficulty: the level ShootAI's shots are drawn against.
using UnityEngine;

public class GoalKeeperLevel : MonoBehaviour
{
	public static GoalKeeperLevel share;
	public int level;

	void Awake()
	{
		share = this;
	}

	public void setLevel(int level)
	{
		this.level = level;
	}
}
