using UnityEngine;

/// <summary>
/// Per-level setup; GamePlayManager reads its checkpoints, rewards and place times once the level
/// is activated.
/// </summary>
public class LevelData : MonoBehaviour
{
    // this script contains details about the level

    // Country name
    public string country;
    // Level Number
    public int levelNumber;
    // three timings, 1,2,3
    public float[] passingTime;
    // cash reward for passing the level
    public int cashReward;
    // XP reward for passing the level
    public int XPAward;

    public float best;

    public int position;

	public bool isLastLevel;

    public Transform[] checkpoints;



    void OnEnable()
    {
        // The saved current level overrides the Inspector value, and the keys below are built from
        // it.
        levelNumber = PlayerPrefs.GetInt("currentLevel", levelNumber);
        // A value of 0 means no best time has been saved yet.
        best = PlayerPrefs.GetFloat(country + levelNumber + "best", 0);
        position = PlayerPrefs.GetInt (country + levelNumber + "position", 0);
    }
}
