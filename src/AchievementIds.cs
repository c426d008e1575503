/*
 * Holds achievement ID strings and the goal-count step totals used for progress; firstGoal has no
 * step constant, and each steps value pairs with the ID of the same name.
 */
using UnityEngine;

public class AchievementIds : MonoBehaviour {

	public const string firstGoal = "ACHIEVEMENT_ID_FIRST_GOAL";
	public const string tenGoals = "ACHIEVEMENT_ID_TEN_GOALS";
	public const string fiftyGoals = "ACHIEVEMENT_ID_FIFTY_GOALS";
	public const string oneHundredGoals = "ACHIEVEMENT_ID_ONE_HUNDRED_GOALS";
	public const string fiveHundredGoals = "ACHIEVEMENT_ID_FIVE_HUNDRED_GOALS";
	public const string oneThousandGoals = "ACHIEVEMENT_ID_ONE_THOUSAND_GOALS";

	/// <summary>
	/// For example, tenGoalsSteps is 10, so reporting 4 steps against it means 4 of 10 goals.
	/// </summary>
	public const int tenGoalsSteps = 10;
	public const int fiftyGoalsSteps = 50;
	public const int oneHundredGoalsSteps = 100;
	public const int fiveHundredGoalsSteps = 500;
	public const int oneThousandGoalsSteps = 1000;
}
