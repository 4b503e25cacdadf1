/*
 * Shows or hides three ghost fires by level index. The state lives in a static array, so calls
 * made while no instance exists take effect when the object is next enabled.
 */
using UnityEngine;

public class InfiniteTowerBossStagesMark : MonoBehaviour {
    public static InfiniteTowerBossStagesMark instance;
    public GameObject[] ghostFireArray;

    private static bool[] ghostFireStatus = new bool[3];

    // Use this for initialization
    void Awake () {
        instance = this;
	}

    void OnEnable()
    {
        for (int i = 0; i < ghostFireArray.Length; i++)
        {
            ghostFireArray[i].SetActive(ghostFireStatus[i]);
        }

    }

    void OnDestroy()
    {
        instance = null;
    }

    /// <summary>
    /// i must be 0 to 2, or the static array throws. The fires are toggled only when exactly three
    /// are assigned.
    /// </summary>
    public static void PlayGhostFireByLevelIndex(int i ,bool play)
    {
        ghostFireStatus[i] = play;
        if(instance == null)
        {
            return;
        }
        if (instance.ghostFireArray.Length != 3)
        {
            Debug.LogError("the number of ghost fire is not 3");
            return;
        }

        instance.ghostFireArray[i].SetActive(play);
    }
}
