// Stand-in for the soccer kit's goalkeeper and its difficulty level.
using UnityEngine;

public class GoalKeeper : MonoBehaviour
{
	public static GoalKeeper share;
	public int _isTouchedTheBall;

	void Awake()
	{
		share = this;
	}
}
