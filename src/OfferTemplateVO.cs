/*
 * Serializable record for one offerID: a name string, one item type, ID and count, then score,
 * clubExp, offer and feats values and vipLevel.
 */
using System;
[Serializable]
public class OfferTemplateVO
{
    public int offerID;

    public string nameID;

    public int itemType;

    public int itemID;

    public int itemNum;

    public int score;

    public int clubExp;

    public int ownOffer;

    public int clubOffer;

    public int ownFeats;

    public int vipLevel;
}
