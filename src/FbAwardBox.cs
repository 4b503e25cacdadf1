/*
 * Drives one star-reward chest on a stage or chapter star bar. SetStarNumAndLevelID stores the
 * chest's data and compares the player's star total with the chest's threshold to pick a state.
 * SetBoxPicAwardState then swaps the closed and opened images and records that state for the
 * effect and click code. OnBtnOpenClicked puts the chest in the static openingBox and opens the
 * reward panel with the stored data. A later PlayOpenEffect call plays the opening effect only on
 * the chest held in openingBox, and only while it is claimable.
 */
using UnityEngine;

public class FbAwardBox : MonoBehaviour 
{
    //UI
    public UIWidget starImg;
    public UILabel lblStarNumber;

    public GameObject objNotOpen;
    public GameObject objAlreadyOpen;
    public UIParticleEffect effectReady;
    public UIParticleEffect effectOpen;

    //DATA
    private EmAwardState awardState;
    private EmAwardState effectAwardState;
    private int starNum = 0;
    private bool isElite = false;
    private bool isNightmare = false;
    private int levelOrChapterID = 0; //before level,now chapter
    private EmAwardLevel awardLevel;

    /// <summary>
    /// Shared by every chest. The last chest whose open button was clicked is kept here, so an
    /// open-effect request reaches only that chest.
    /// </summary>
    public static FbAwardBox openingBox = null;

    void Awake()
    {
        Init();
    }
    
    /// <summary>
    /// Both particle effects are layered against starImg. They are then stopped and hidden through
    /// Reset, so a new chest starts with no effect showing and in the NONE state.
    /// </summary>
    void Init()
    {
        if (effectReady != null)
        {
            effectReady.SetLayerWidget(starImg);
        }
        if (effectOpen != null)
        {
            effectOpen.SetLayerWidget(starImg);
        }
        Reset();
    }
    
    public void Reset()
    {
        awardState = EmAwardState.NONE;
        if (effectReady != null)
        {
            effectReady.Stop(false);
            effectReady.gameObject.SetActive(false);
        }
        if (effectOpen != null)
        {
            effectOpen.Stop(false);
            effectOpen.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// A threshold of zero deactivates the whole chest. The state is chosen in this order: already
    /// claimed, then the total at or above the threshold, then locked. For example, num 15 with
    /// totalnum 12 gives CAN_NOT_GET, and totalnum 15 or more gives CAN_GET, as long as alreadyGet
    /// is false.
    /// </summary>
    public void SetStarNumAndLevelID(bool iselite,bool isnightmare, int num, int levelid, EmAwardLevel awardLev, int totalnum, bool alreadyGet)
    {
        gameObject.SetActive(num == 0 ? false : true);
        isElite = iselite;
        isNightmare = isnightmare;
        awardLevel = awardLev;
        starNum = num;
        levelOrChapterID = levelid;
        lblStarNumber.text = starNum.ToString();
        if (alreadyGet)
        {
            SetBoxPicAwardState(EmAwardState.ALREADY_GET);
        }
        else if (totalnum >= num)
        {
            SetBoxPicAwardState(EmAwardState.CAN_GET);
        }
        else
        {
            SetBoxPicAwardState(EmAwardState.CAN_NOT_GET);
        }
    }

    /// <summary>
    /// CAN_GET and CAN_NOT_GET look the same, with the closed image showing, and differ only in the
    /// stored awardState. Any other value leaves the images as they are but is still stored.
    /// </summary>
    private void SetBoxPicAwardState(EmAwardState value)
    {
        switch (value)
        {

            case EmAwardState.CAN_NOT_GET:
            case EmAwardState.CAN_GET:
                {
                    objNotOpen.SetActive(true);
                    objAlreadyOpen.SetActive(false);
                    break;
                }
            case EmAwardState.ALREADY_GET:
                {
                    objNotOpen.SetActive(false);
                    objAlreadyOpen.SetActive(true);
                    break;
                }
            default:
                break;
        }

        awardState = value;
    }
    
    //PLAY EFFECT
    public void PlayCanGetEffect()
    {
        if (effectReady != null)
        {
            if(awardState == EmAwardState.CAN_GET)
            {
                effectReady.gameObject.SetActive(true);
                effectReady.Play();
            }
        }
    }

    /// <summary>
    /// Both guards must pass: this chest must be the one last clicked, and it must still be
    /// claimable. The ready effect is stopped before the open effect starts, so the two never play
    /// together.
    /// </summary>
    public void PlayOpenEffect() 
    {
        if (openingBox != this) 
        {
            return;
        }
        if (awardState != EmAwardState.CAN_GET) 
        {
            return;
        }
        if (effectReady != null) 
        {
            effectReady.Stop(false);
            effectReady.gameObject.SetActive(false);
        }
        if (effectOpen != null) 
        {
            effectOpen.gameObject.SetActive(true);
            effectOpen.Play();
        }
            
    }

    public void OnBtnOpenClicked()
    {
        openingBox = this;
        // The argument order here (elite flag, nightmare flag, threshold, chapter ID, award level,
        // current state) is the order the reward panel receives them in.
        UIPanelManagerMainCity.GetInstance().OpenPanel("FbStarAwardUIpanel", new object[] { isElite, isNightmare, starNum, levelOrChapterID, awardLevel, awardState });
    }

}
