/*
 * Shows one attribute slot of an artifact with a lock toggle. SetSuccientPropertyAttData fills the
 * text, plays a change effect when the shown attribute differs, stores the new values and finally
 * sets the lock state. OnToggleSelectClicked flips the lock and notifies delToggleValueChange.
 */
using UnityEngine;

public class UIArtifactBaptizeAttItem : MonoBehaviour {

    public delegate void delSelectCallBack();

    public delSelectCallBack delToggleValueChange;

    [HideInInspector]
    public ArtifactData curartifactData;
    [HideInInspector]
    public int propertyKind;
    [HideInInspector]
    public int propertyValue;
    [HideInInspector]
    public int propertyGrade;
    [HideInInspector]
    public bool isOpened;
    [HideInInspector]
    public bool isLock;

    public UILabel lblNotOpend;
    public UILabel lblSuccientProperty;
    public UILabel lblSuccientAddValue;
    public GameObject objLock;
    public GameObject objUnLock;

    public UIParticleEffect attChangeEffect;

    [HideInInspector]
    public bool IsLock
    {
        set
        {
            isLock = value;
            objLock.SetActive(isLock && isOpened);
            objUnLock.SetActive(!isLock && isOpened);
        }
        get
        {
            return isLock;
        }
    }

    public void OnToggleSelectClicked()
    {
        // Kind -1 ignores clicks. Unlocking is always allowed; locking is allowed only while
        // UIArtifactBaptizePanel.CanLockAtt returns true.
        if (propertyKind == -1)
        {
            return;
        }
        if (IsLock || UIArtifactBaptizePanel.instance.CanLockAtt())
        {
            IsLock = !IsLock;
            if (delToggleValueChange != null)
            {
                delToggleValueChange();
            }
        }
        else
        {
            UIPopTipsManager.PopText(StormLocalization.Get("Artifact_CanNot_Lock_AllAtt"), true);
        }
    }

    public void SetSuccientPropertyAttData(ArtifactData artifactData, int propKind, int propValue, int propGrade, bool islock)
    {
        lblSuccientProperty.text = string.Empty;
        lblSuccientAddValue.text = string.Empty;
        lblNotOpend.gameObject.SetActive(true);

        // Value 0 shows the refinable text. Value -1 leaves the not-opened label visible, and
        // further down it marks the slot as not opened.
        if (propValue == 0)
        {
            lblSuccientProperty.text = StormLocalization.Get("Artifact_NoAtt_CanRefine");
            lblNotOpend.gameObject.SetActive(false);
        }
       
        if (propValue > 0)
        {
            lblSuccientProperty.text = string.Format(
                    "{0}{1}{2}[-]", MUtils.GetItemQualityColor(propGrade), StormLocalization.Get("EquipRefineType" + propKind), propKind == 106 ||propKind ==104? string.Empty : ":");

            // Kinds 1, 2, 3 and 10 show the raw value; 105 divides by 10, so 25 shows 2.5. Kinds
            // 104 and 106 show no value and no colon. All others divide by 100 and add a percent
            // sign, so 150 shows 1.5%.
            if (propKind == 1 || propKind == 2 || propKind == 3 || propKind == 10)
            {
                lblSuccientAddValue.text = string.Format("{0}{1}[-]", MUtils.GetItemQualityColor(propGrade), propValue);
            }
            else if (propKind == 105)
            {
                lblSuccientAddValue.text = string.Format("{0}{1}[-]", MUtils.GetItemQualityColor(propGrade), propValue / 10f);
            }
            else if (propKind == 106 || propKind == 104)
            {
                lblSuccientAddValue.text = string.Empty;
            }
            else
            {
                lblSuccientAddValue.text = string.Format("{0}{1}%[-]", MUtils.GetItemQualityColor(propGrade), propValue / 100f);
            }
            lblNotOpend.gameObject.SetActive(false);
            
        }

        // Compared against the stored values before they are overwritten, using the previous
        // isOpened. The effect plays only for the same artifact key on an unlocked, opened slot.
        if (curartifactData != null && curartifactData.artifactKey == artifactData.artifactKey && !IsLock && isOpened)
        {
            if (propertyKind != propKind || propertyValue != propValue || propertyGrade != propGrade)
            {
                attChangeEffect.Play();
            }
        }
        curartifactData = artifactData;
        propertyKind = propKind;
        propertyValue = propValue;
        propertyGrade = propGrade;

        isOpened = propValue != -1;

        // Set last so the icons use the isOpened computed just above.
        IsLock = islock;
    }

}
