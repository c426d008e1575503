/*
 * Serializable record of one mission's saved progress: its name, its current count, and whether it
 * is completed and its reward reclaimed.
 */
using UnityEngine;

[System.Serializable]
public class ProgressDataMission
{
    public string name;
    public int actualQuantity;
    public bool completed;
    public bool reclaimed;

    /// <summary>
    /// The default is an unnamed mission with a count of zero, not completed and not reclaimed.
    /// </summary>
    public ProgressDataMission() 
    {
        name = string.Empty;
        actualQuantity = 0;
        completed = false;
        reclaimed = false;
    }

    public ProgressDataMission(string parName, int parQuantity, bool parCompleted, bool parReclaimed)
    {
        name = parName;
        actualQuantity = parQuantity;
        completed = parCompleted;
        reclaimed = parReclaimed;
    }
}
