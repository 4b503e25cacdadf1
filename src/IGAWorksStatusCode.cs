/*
 * IGAWorks result codes; the callbacks compare only against SUCCESS, which is 1.
 */
using UnityEngine;

public class IGAWorksStatusCode {

	public const int SUCCESS = 1;
	public const int FAIL = 0;
}
