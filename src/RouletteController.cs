/*
 * Spins a prize wheel around z. Spin picks 5 to 7 full turns and a random slot, and a coroutine
 * eases the rotation along a randomly chosen animation curve. When it stops, prize value 1 pays 2
 * cash and 3 pays 4, with a short win effect. The spinning flag blocks a new spin until the
 * current one ends.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class RouletteController : MonoBehaviour {

    public List<int> prize;
    private bool spinning;
    public List<AnimationCurve> animationCurves;



    private float anglePerItem;
    private int randomTime;
    private int itemNumber;

    public GameObject cashWin;
    public AudioSource cash;
    // Use this for initialization
    void Start () {
        spinning = false;
        // prize must not be empty.
        anglePerItem= 360f/ prize.Count;
    }

    // Update is called once per frame
    void Update () {
	
	}

    /*
     * Implementa la rotazione della ruota, adattata con le animazioni;
     */
    private IEnumerator SpinTheWheel(float time, float maxAngle)
    {
        spinning = true;

        float timer = 0;
        float startAngle = transform.eulerAngles.z;
        // Stored relative to the start, so the wheel ends at the absolute angle Spin chose.
        // Starting at 90 with a target of 2280, it rotates 2190 and ends at 2280, which is 120
        // modulo 360.
        maxAngle -= startAngle;

        // animationCurves must not be empty, or indexing it below throws.
        int animationCurveNumber = Random.Range(0, animationCurves.Count);
        Debug.Log("Animation Curve No. : " + animationCurveNumber);

        while (timer < time)
        {
            //to calculate rotation
            float angle = maxAngle * animationCurves[animationCurveNumber].Evaluate(timer / time);
            transform.eulerAngles = new Vector3(0, 0, angle + startAngle);
            timer += Time.deltaTime;
            yield return 0;
        }

        // The loop exits before timer/time reaches 1, so the exact final angle is set here.
        transform.eulerAngles = new Vector3(0, 0, maxAngle + startAngle);
        spinning = false;

        Debug.Log("Prize: " + prize[itemNumber]);

        if (prize[itemNumber] == 1)
        {
            cashWin.SetActive(true);
            cash.Play();
            StartCoroutine(WaitAnimation());
            ResourcesManager.Cash = ResourcesManager.Cash + 2;
        }
        else if(prize[itemNumber] == 3)
        {
            cashWin.SetActive(true);
            cash.Play();
            StartCoroutine(WaitAnimation());
            ResourcesManager.Cash = ResourcesManager.Cash + 4;
        }
        else
        {
            ResourcesManager.Cash = ResourcesManager.Cash;
        }
        
        // Player data is saved after every spin, including spins that pay nothing.
        PlayerDataManager.Instance.BuildAndSavePlayerData();
    }

    private IEnumerator WaitAnimation()
    {    
        yield return new WaitForSeconds(1.2f);
        cashWin.SetActive(false);
    }

    public void Spin()
    {
        if (!spinning)
        {
            // Integer Random.Range excludes the upper bound, so this gives 5 to 7 turns lasting
            // 2.5 to 3.5 seconds.
            randomTime = Random.Range(5, 8);
            itemNumber = Random.Range(0, prize.Count);

            // Example: 6 turns, item 2, 60 degrees per item gives 2160 + 120 = 2280 degrees.
            float maxAngle = 360 * randomTime + (itemNumber * anglePerItem);

            StartCoroutine(SpinTheWheel(0.5f*randomTime, maxAngle));
            // Decremented on each accepted spin; this method does not check the count first.
            PlayerController.playerController.rouletteCount--;
        }
    }
}
