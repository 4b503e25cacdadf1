/*
 * Pairs hero fragment server data and template with a sort key and compound flag.
 */
using UnityEngine;

public class HeroDebrisData
{
    public long sortValue;

    public bool couldCompound;

    public HeroFragmentMsgBean heroDebrisServerData;

    public HeroFragmentTemplateVO heroDebrisTmpl;
}
