/*
 * Holds a serializable pair of an int id and a string word.
 */
using System;

[Serializable]
public class keyWord
{
	public int id;
	public string word;
}
