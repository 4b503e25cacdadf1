/*
 * Static clipboard entry point that takes the text to copy.
 */
using UnityEngine;

public class IOSIntraction {

	public static void CopyToClipboard(string input) {
	}

}
