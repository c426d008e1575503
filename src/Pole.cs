using UnityEngine;

public class Pole : MonoBehaviour {

    public Area _myPole;
    private int valueScore;
    public LevelsController levelsController;
    MeshRenderer meshPole;
    MeshRenderer meshPoleTarget;
    bool pingPong;
    private float loopTime = 1.0f;

    // Use this for initialization
    void Start () {
        
        levelsController = GameObject.Find("Level Controller").GetComponent<LevelsController>();
        meshPole = gameObject.GetComponent<MeshRenderer>();
        // The pole must have a child with a MeshRenderer, the target mesh.
        meshPoleTarget = gameObject.transform.GetChild(0).GetComponent<MeshRenderer>();

        // Left_Bar is worth 300 points and every other area 200.
        if (_myPole == Area.Left_Bar) {
            valueScore = 300;
        }
        else { valueScore = 200; }
        
    }
    
    // Update is called once per frame
    void Update () {

        //Para ir trocando o Target
            if (meshPole.enabled && levelsController.post)
            {
            // This swap runs only once, because meshPole stays disabled afterwards.
            meshPole.enabled = false;
            meshPoleTarget.enabled = true;
            }

        // mudando de cor o pórtico target para verde
        float percentage = Mathf.PingPong(Time.time, loopTime) / loopTime;
        // PingPong over loopTime 1.0 runs the colour white to green and back every 2 seconds, e.g.
        // Time.time 1.5 gives percentage 0.5.
        meshPoleTarget.materials[0].color = Color.Lerp(Color.white, Color.green, percentage);
    }

    void OnCollisionEnter(Collision other)
    {

        if (other.gameObject.tag.Equals("Ball"))
        {
            // Avisa para o GoalDetermine que a bola bateu no pórtico (no caso, as duas laterais)
          GoalDetermine.share.hitPole(_myPole, other.contacts[0].point);
            if (SoundManager.share != null)
                SoundManager.share.playSoundSFX(SOUND_NAME.Ball_Hit_Bar);
            
            GoalKeeper.share._isTouchedTheBall = 0;
            
            if (!levelsController.ArcadeActive && levelsController.post)
            {
                PlayerController.playerController.levelCurrentScore[levelsController.currentSceneIndex] += valueScore;   //Soma Pontuacao acerta pórtico
            }
            else if (levelsController.ArcadeActive && levelsController.post)
            {
                Debug.Log("pega aqui");
                // Arcade post hits always add to slot 4.
                PlayerController.playerController.LevelCurrentScoreArcade[4] += valueScore;   //Soma Pontuacao acerta pórtico
            }

        }
        
    }
}
