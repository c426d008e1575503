using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using FenbeTec;

/// <summary>
/// Decides a round's outcome and moves the tournament on; five straight wins in a scene clear it.
/// </summary>
public class LevelChampionshipController : MonoBehaviour {
	public static LevelChampionshipController levelChampionshipController;
	public ChampionshipController championshipController;
	public GoalKeeperLevel goalKeeperLevel;
	public int GKDifficulty;
	public int currentSceneIndex;
	public Text WinLoseText;
	public GameObject ResultWindow;
	public Image ThrophiePieceImage;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	//Se verifica que escena es la actual
	void VerifyCurrentScene(){
		currentSceneIndex = SceneManager.GetActiveScene ().buildIndex;
	}

	//Se verifica que ha ganado el usuario y se guarda la información
	void VerifyIfYouWinTournament(){
		// Checked before the win increments, so "Winner" needs four earlier wins plus this one.
		if (championshipController.shootsGoalYou > championshipController.shootsOpponentGoal && PlayerController.playerController.TournamentWinCount [currentSceneIndex] == 4) {
			WinLoseText.text = "Winner";
			PlayerController.playerController.levelCount ++;
			PlayerController.playerController.TournamentWinCount [currentSceneIndex]++;
		}
		else if (championshipController.shootsGoalYou > championshipController.shootsOpponentGoal) {
			WinLoseText.text = "You Win";
			PlayerController.playerController.TournamentWinCount [currentSceneIndex]++;
		} else if (championshipController.shootsOpponentGoal > championshipController.shootsGoalYou) {
			WinLoseText.text = "You Lose";
			// Any loss resets the streak to zero; a draw leaves it unchanged.
			PlayerController.playerController.TournamentWinCount [currentSceneIndex] = 0;
			ResetTournament ();
		} else if (championshipController.shootsOpponentGoal == championshipController.shootsGoalYou) {
			WinLoseText.text = "Draw";
		}
	}
	void ResetTournament(){
		
	}
	//Método para regresar al menú principal
	public void GotoMainMenu () {
		// Clears this scene's running score so it does not carry into the next visit.
		PlayerController.playerController.levelCurrentScore[currentSceneIndex] = 0;
		Application.LoadLevel ("MenuScene");
	}
	//IR al siguiente juego o reiniciar el mismo
	public void NextGame () {
		// Below five wins the same scene reloads; five or more load the next build index.
		if (PlayerController.playerController.TournamentWinCount [currentSceneIndex] < 5) {
			Application.LoadLevel (currentSceneIndex);
		} else if (PlayerController.playerController.TournamentWinCount [currentSceneIndex] >= 5) {
			Application.LoadLevel (currentSceneIndex+1);
		}
	}

}
