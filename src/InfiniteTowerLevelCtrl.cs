/*
 * Draws one level button on a tower floor: its number and boss name, which of three state objects
 * is visible, the success or failure mark, and lit or gray stars. InfiniteTowerPanel.SetLevelInfo
 * computes the status and stars. A click reports the stored level number back to that panel.
 */
using UnityEngine;

public class InfiniteTowerLevelCtrl : MonoBehaviour {

    //the data is set at prefab
    public UILabel bossName;
    public GameObject canChallengeStatus;
    public GameObject cannotChallengeStatus;
    public GameObject hasChallengedStatus;
    public GameObject successMark;
    public GameObject failedMark;
    public GameObject[] normalStars;
    public GameObject[] grayStars;

    public int numLevel;

    public void SetData(string bossName, int status, int stars, int levelNumber)
    {
        // OnClick passes this value back as the 1-based level.
        numLevel = levelNumber;

        //boss name
        this.bossName.text = string.Format(StormLocalization.Get("Id_General_LevelNumber") + " ", levelNumber) + bossName;

        //state
        if (status == 0)
        {
            // Status 0 is locked, 1 is playable, 2 is passed and 3 is failed. Any other value
            // leaves the three state objects as they were.
            cannotChallengeStatus.SetActive(true);
            canChallengeStatus.SetActive(false);
            hasChallengedStatus.SetActive(false);
        }
        else if (status == 1)
        {
            cannotChallengeStatus.SetActive(false);
            canChallengeStatus.SetActive(true);
            hasChallengedStatus.SetActive(false);
        }
        else if (status == 2 || status == 3)
        {
            cannotChallengeStatus.SetActive(false);
            canChallengeStatus.SetActive(false);
            hasChallengedStatus.SetActive(true);
            successMark.SetActive(status == 2);
            failedMark.SetActive(status == 3);

            //stars
            for (int i = 0; i < stars && i < normalStars.Length; i++)
            {
                // Stars change only for status 2 and 3. The first loop lights min(stars,
                // normalStars.Length) stars; for example, 2 of 3 lights indexes 0 and 1, and the
                // second loop grays index 2. grayStars is indexed within normalStars' bounds, so
                // it needs at least as many entries.
                normalStars[i].SetActive(true);
                grayStars[i].SetActive(false);
            }
            for (int i = stars; i < normalStars.Length; i++)
            {
                normalStars[i].SetActive(false);
                grayStars[i].SetActive(true);
            }
        }
        // This runs for every status and takes a 0-based index. The flag is true only for a passed
        // level.
        InfiniteTowerBossStagesMark.PlayGhostFireByLevelIndex(levelNumber - 1, status == 2);
    }

    public void OnClick()
    {
        // This depends on InfiniteTowerPanel.intance, which is set when that panel opens and
        // cleared when it closes.
        InfiniteTowerPanel.intance.OnLevelCtrlClicked(this.numLevel);
    }
}
