using UnityEngine;
using System;
public enum MissionTypes
{
    Goals,
    Wins,
    Penalties,
    Walls,
    Boxes,
    Energy,
    Coins,
    Championships
}
public enum MissionModes
{
    Normal,
    Penalty,
    Wall,
    DisputeDiana,
    Tournament
}
/// <summary>
/// Mission definition set in the inspector; the hidden fields hold progress and are changed at
/// runtime.
/// </summary>
[Serializable]
public class Mission
{
    public string name;
    public MissionTypes type;
    public MissionModes mode;
    public int goalQuantity;
    public int reward;
    /// <summary>
    /// completed marks the goal as reached; reclaimed marks the reward as collected.
    /// </summary>
    [HideInInspector]
    public bool completed;
    [HideInInspector]
    public bool reclaimed;
    [HideInInspector]
    public int actualQuantity;
}
