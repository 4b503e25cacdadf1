/*
 * Holds a serializable pair of ints: a vip level and its integral value.
 */
using System;

[Serializable]
public class VipTemplateVO
{
	public int vipLv;
	public int vipIntegral;
}
