/*
 * Pairs a hero's template with its server attributes and a sort key.
 */
using UnityEngine;

public class HeroData
{
    public long sortValue;

    public HeroTemplateVO heroTmpl;

    public HeroAttributeBean heroServerData;
}
