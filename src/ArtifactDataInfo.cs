/*
 * Bundles an owned artifact's bag record with its template and level template, and derives display
 * values from them. BagListSortFunc orders bag lists. The other methods map the artifact's luck
 * onto five matching text and colour tiers, and its grade onto one of four model IDs.
 */
using System;
using UnityEngine;

public class ArtifactDataInfo
{
	public int fight;
	public ArtifactData artifactBagInfo;
	public ArtifactTemplateVO artifactTempVO;
	public ArtifactLevelTemplateVO artifactLevelTempVO;
	/// <summary>
	/// Panels show the advance button when isUpGrade is set, and the strengthen button when
	/// isUpLevel or isReachTop is set.
	/// </summary>
	public bool isUpGrade;
	public bool isReachTop;
    public bool isUpLevel = true;

    /// <summary>
    /// This comparator sorts in descending order. Whenever either artifact has a nonzero heroKey,
    /// the result is decided by heroKey alone, larger first, so two artifacts on the same hero
    /// compare equal. Otherwise higher grade comes first, then higher level, then higher
    /// artifactID.
    /// </summary>
    public static int BagListSortFunc(ArtifactDataInfo OrnamentA, ArtifactDataInfo OrnamentB)
    {
        if (OrnamentA.artifactBagInfo.heroKey != 0 || OrnamentB.artifactBagInfo.heroKey!=0)
            return OrnamentB.artifactBagInfo.heroKey.CompareTo(OrnamentA.artifactBagInfo.heroKey); 
        if (OrnamentA.artifactBagInfo != null && OrnamentB.artifactBagInfo != null && OrnamentA.artifactBagInfo.artifactGrade != OrnamentB.artifactBagInfo.artifactGrade)
            return OrnamentB.artifactBagInfo.artifactGrade.CompareTo(OrnamentA.artifactBagInfo.artifactGrade);
        if (OrnamentA.artifactBagInfo != null && OrnamentB.artifactBagInfo != null && OrnamentA.artifactBagInfo.lv != OrnamentB.artifactBagInfo.lv)
            return OrnamentB.artifactBagInfo.lv.CompareTo(OrnamentA.artifactBagInfo.lv);
        
        return OrnamentB.artifactTempVO.artifactID.CompareTo(OrnamentA.artifactTempVO.artifactID);
    }

    private static Color colorVeryHigh = new Color(252f / 255f, 50f / 255f, 0f);
    private static Color colorHigh = new Color(252f / 255f, 125f / 255f, 0f);
    private static Color colorNormal = new Color(252f / 255f, 98f / 255f, 235f/255f);
    private static Color colorLow = new Color(0f, 222f/255f, 242f/255f);
    private static Color colorVeryLow = new Color(14f/255f, 237f/255f, 0);
    
    /// <summary>
    /// Tiers are tested from criticalValue4 downward, so the thresholds are expected to rise from 1
    /// to 4. With thresholds 10, 30, 60 and 90, a luck of 45 passes only criticalValue2 and returns
    /// the normal text; luck below criticalValue1 returns the very-low text.
    /// </summary>
    public string GetUpLevProbility()
    {
        if (artifactBagInfo.artifactLuck >= artifactLevelTempVO.criticalValue4)
        {
            return StormLocalization.Get("Artifact_LevUp_Probility_Very_High");
        }
        else if ( artifactBagInfo.artifactLuck >= artifactLevelTempVO.criticalValue3)
        {
            return StormLocalization.Get("Artifact_LevUp_Probility_High");
        }
        else if (artifactBagInfo.artifactLuck >= artifactLevelTempVO.criticalValue2)
        {
            return StormLocalization.Get("Artifact_LevUp_Probility_Normal");
        }
        else if (artifactBagInfo.artifactLuck >= artifactLevelTempVO.criticalValue1)
        {
            return StormLocalization.Get("Artifact_LevUp_Probility_Low");
        }
        else
        {
            return StormLocalization.Get("Artifact_LevUp_Probility_Very_Low");
        }
    }
    /// <summary>
    /// Uses the same thresholds in the same order as GetUpLevProbility, so for any luck value the
    /// colour matches the text.
    /// </summary>
    public Color GetPropertyColor()
    {
        if (artifactBagInfo.artifactLuck >= artifactLevelTempVO.criticalValue4)
        {
            return colorVeryHigh;
        }
        else if (artifactBagInfo.artifactLuck >= artifactLevelTempVO.criticalValue3)
        {
            return colorHigh;
        }
        else if (artifactBagInfo.artifactLuck >= artifactLevelTempVO.criticalValue2)
        {
            return colorNormal;
        }
        else if (artifactBagInfo.artifactLuck >= artifactLevelTempVO.criticalValue1)
        {
            return colorLow;
        }
        else
        {
            return colorVeryLow;
        }
        
    }

    /// <summary>
    /// The grade's offset above basicgrade selects the model: offsets 0 to 3 give artifactModel1 to
    /// artifactModel4, and any other grade gives 0.
    /// </summary>
    public int GetModelID()
    {
        if (artifactBagInfo.artifactGrade == artifactTempVO.basicgrade)
        {
            return artifactTempVO.artifactModel1;
        }
        else if (artifactBagInfo.artifactGrade == artifactTempVO.basicgrade + 1)
        {
           return artifactTempVO.artifactModel2;
        }
        else if (artifactBagInfo.artifactGrade == artifactTempVO.basicgrade + 2)
        {
            return artifactTempVO.artifactModel3;
        }
        else if (artifactBagInfo.artifactGrade == artifactTempVO.basicgrade + 3)
        {
            return artifactTempVO.artifactModel4;
        }
        return 0;
    }

    /// <summary>
    /// Returns the model one step above GetModelID: offsets 0 to 2 give models 2 to 4, while the
    /// top offset 3 and any out-of-range grade give 0.
    /// </summary>
    public int GetNextModelID()
    {
        if (artifactBagInfo.artifactGrade == artifactTempVO.basicgrade)
        {
            return artifactTempVO.artifactModel2;
        }
        else if (artifactBagInfo.artifactGrade == artifactTempVO.basicgrade + 1)
        {
            return artifactTempVO.artifactModel3;
        }
        else if (artifactBagInfo.artifactGrade == artifactTempVO.basicgrade + 2)
        {
            return artifactTempVO.artifactModel4;
        }
        else if (artifactBagInfo.artifactGrade == artifactTempVO.basicgrade + 3)
        {
            return 0;
        }
        return 0;
    }
}
