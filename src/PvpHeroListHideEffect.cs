/*
 * Slides a hero list sideways by listWidth at hideSpeed units per second, toggling it between a
 * shown and a hidden rest position, and swaps two marker objects to show which way it will move
 * next. OnBtnClicked flips isHide and sets the direction and target. Update then moves the list a
 * little each frame and snaps it to the target once the distance covered reaches listWidth. Start
 * calls OnBtnClicked when isHide is false, which sets isHide to true and starts a slide.
 */
using UnityEngine;

public class PvpHeroListHideEffect : MonoBehaviour
{
    // Serializable begin
    public bool isLeft;
    public bool isHide;
    public Transform transHeroList;
    public GameObject hideMarkLeft;
    public GameObject hideMarkRight;
    public float hideSpeed = 150;
    public float listWidth = 100;
    // Serializable end

    private float movedDistance;
    private bool stateChanged;
    private Vector3 perfectPostion;
    private bool moveLeft;

    private void Start()
    {
        if (!isHide)
        {
            OnBtnClicked();
        }
    }
    
    private void Update()
    {
        if (stateChanged)
        {
            // Distance covered this frame. Example: hideSpeed 150 at 0.02 s per frame gives 3
            // units, so a listWidth of 100 is reached on frame 34 (33 × 3 = 99, then 102), and the
            // list then snaps.
            float moveDis = hideSpeed * Time.deltaTime;
            movedDistance += moveDis;
            // Snapping to the stored target stops per-frame rounding from building up, so the list
            // always rests at an exact position.
            if (movedDistance >= listWidth)
            {
                stateChanged = false;
                transHeroList.localPosition = perfectPostion;
            }
            else
            {
                Vector3 pos = transHeroList.localPosition;
                if (moveLeft)
                {
                    pos.x -= moveDis;
                }
                else
                {
                    pos.x += moveDis;
                }
                transHeroList.localPosition = pos;
            }
            transHeroList.gameObject.SetActive(false);
            transHeroList.gameObject.SetActive(true);
        }
    }

    public void OnBtnClicked()
    {
        isHide = !isHide;
        bool wasMoving = stateChanged;
        stateChanged = true;
        // When clicked mid-slide, the list reverses and only needs to go back the way it came.
        // Example: listWidth 100 with 30 already moved sets movedDistance to 70, so it snaps after
        // 30 more units.
        movedDistance = wasMoving ? listWidth - movedDistance : 0;
        // A left list slides left to hide and right to show. A right list does the opposite.
        moveLeft = (isLeft && isHide) || (!isLeft && !isHide);
        hideMarkLeft.SetActive(!moveLeft);
        hideMarkRight.SetActive(moveLeft);
        // The target is computed from the current position, or from the previous target when
        // clicking mid-slide, so the list always ends at one of its two rest positions.
        perfectPostion = wasMoving ? perfectPostion : transHeroList.localPosition;
        if (moveLeft)
        {
            perfectPostion.x -= listWidth;
        }
        else
        {
            perfectPostion.x += listWidth;
        }
    }

}
