/*
 * Slides the rank-and-reward list sideways by listWidth to hide or show it. OnBtnClicked toggles
 * isHide, picks a direction from isLeft and isHide, sets the target position and arrow marks, and
 * requests ranks when showing. Update then moves the list at hideSpeed per second until the
 * distance covered reaches listWidth, and snaps it to the target. When isHide starts false, Start
 * calls OnBtnClicked, so the list begins by sliding to hidden.
 */
using UnityEngine;

public class ImpressRankListHideEffect : MonoBehaviour 
{
    public bool isLeft = false;   // if active, right means arrow pointed to right, left otherwise
    public bool isHide = false;   // true :hide, false : unhide

    public float hideSpeed = 150.0f;
    public float listWidth = 100;           // default width of the list
    private float movedDistance = 0;

    private bool stateChanged = false;
    private Vector3 perfectPostion;
    private bool moveLeft = false;

    public Transform impressRankAndRewardList;
    public GameObject hideMarkLeft;
    public GameObject hideMarkRight;

    void Start()
    {
        if (!isHide)
        {
            OnBtnClicked();
        }
    }

    void Update()
    {
        if (stateChanged)
        {
            // Step per frame equals speed × frame time, for example 150 × 0.02 = 3 units.
            float distance = hideSpeed * Time.deltaTime;
            movedDistance = movedDistance + distance;

            // Snapping to the stored target stops the last step from overshooting.
            if(movedDistance >= listWidth)
            {
                stateChanged = false;
                impressRankAndRewardList.localPosition = perfectPostion;
            }
            else
            {
                Vector3 newPos = impressRankAndRewardList.localPosition;
                if( moveLeft)
                {
                    newPos.x = newPos.x - distance;
                }
                else
                {
                    newPos.x = newPos.x + distance;
                }
                impressRankAndRewardList.localPosition = newPos;
            }

            impressRankAndRewardList.gameObject.SetActive(false);
            impressRankAndRewardList.gameObject.SetActive(true);
        }
    }

    public void OnBtnClicked()
    {
        isHide = !isHide;
        if (!isHide)
        {
            ImpressCGMessage.CG_Show_Ranks(true);
        }
        // A reversal during a slide starts counted as listWidth minus the distance moved. With
        // width 100 and 30 moved, it starts at 70, so only 30 more units are travelled back.
        movedDistance = stateChanged ? listWidth - movedDistance : 0;
        Vector3 basePosition = stateChanged ? perfectPostion : impressRankAndRewardList.localPosition;
        stateChanged = true;

        // The list moves left when hiding with isLeft set, or when showing with isLeft clear;
        // every other case moves right.
        moveLeft = (isLeft && isHide) || (!isLeft && !isHide);
        hideMarkLeft.SetActive(!moveLeft);
        hideMarkRight.SetActive(moveLeft);
        // The target is taken from the current position, or from the previous target when a
        // slide is still under way.
        perfectPostion = basePosition;
        if (moveLeft)
        {
            perfectPostion.x = perfectPostion.x - listWidth;
        }
        else
        {
            perfectPostion.x = perfectPostion.x + listWidth;
        }
        
    }
}
