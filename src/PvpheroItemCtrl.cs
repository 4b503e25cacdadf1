/*
 * Represents one hero entry in the side list: it shows a portrait and greys it out when HeroDie is
 * called.
 */
using UnityEngine;

public class PvpheroItemCtrl : MonoBehaviour
{
    public HeroPortraitCtrl portrait;

    public void SetInfo(int heroId, int traitLv)
    {
        portrait.SetPortrait(heroId, traitLv);
    }

    public void HeroDie()
    {
        portrait.SetGrey(true);
    }
}
