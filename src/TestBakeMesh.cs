/*
 * A MonoBehaviour whose Start and Update are empty, so attaching it changes nothing each frame.
 */
using UnityEngine;

public class TestBakeMesh : MonoBehaviour {

	void Start () {

	}

	void Update () {
	
	}
}
