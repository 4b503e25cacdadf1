/*
 * Holds a serializable record of nine int fields, with no methods, defaults beyond 0, or checks on
 * ranges.
 */
using System;

[Serializable]
public class RefineTemplateVO
{
	public int ID;
	public int grade;
	public int refineLv;
	public int itmeType;
	public int itmeID;
	public int itmeNum;
	public int ornaments;
	public int money;
	public int LimitLv;
}
