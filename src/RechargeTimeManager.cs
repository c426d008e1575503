using System;
using UnityEngine;

/// <summary>
/// Gives back one energy per secondsPerEnergy of real time, up to MaxEnergy. Time counts while the
/// game runs and, through lastTimeChecked, while it was closed.
/// </summary>
public class RechargeTimeManager : MonoBehaviour
{
    public delegate void RechargeAction(int gained);
    public static event RechargeAction OnRecharge;

    public static RechargeTimeManager instance;

    public float secondsPerEnergy = 300f;

    /// <summary>
    /// Wall clock, in seconds since 1970, of the last check.
    /// </summary>
    [HideInInspector]
    public double lastTimeChecked;
    /// <summary>
    /// Seconds gathered toward the next energy.
    /// </summary>
    [HideInInspector]
    public double energyAccumulator;

    private float lastRealtime;
    // A gain made with no listener yet (the save loads before the level map opens) waits for one.
    private int unshownGain;

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        else if (instance != this)
        {
            Destroy(gameObject);
        }

        DontDestroyOnLoad(gameObject);
        lastTimeChecked = Now();
        lastRealtime = Time.realtimeSinceStartup;
    }

    void Update()
    {
        Recharge(Time.realtimeSinceStartup - lastRealtime);
        lastRealtime = Time.realtimeSinceStartup;
        if (unshownGain > 0 && OnRecharge != null)
        {
            OnRecharge(unshownGain);
            unshownGain = 0;
        }
    }

    /// <summary>
    /// Takes a saved state; the time since its lastTimeChecked is the time the game was closed.
    /// </summary>
    public void SetState(double savedLastTimeChecked, double savedEnergyAccumulator)
    {
        energyAccumulator = savedEnergyAccumulator;
        Recharge(savedLastTimeChecked > 0 ? Now() - savedLastTimeChecked : 0);
    }

    void Recharge(double seconds)
    {
        lastTimeChecked = Now();
        if (ResourcesManager.Energy >= ResourcesManager.MaxEnergy)
        {
            energyAccumulator = 0;
            return;
        }

        energyAccumulator += seconds;
        int units = (int)(energyAccumulator / secondsPerEnergy);
        if (units > 0)
        {
            energyAccumulator -= units * secondsPerEnergy;
            int before = ResourcesManager.Energy;
            ResourcesManager.Energy = Math.Min(before + units, ResourcesManager.MaxEnergy);
            unshownGain += ResourcesManager.Energy - before;
        }
    }

    static double Now()
    {
        return DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() / 1000.0;
    }
}
