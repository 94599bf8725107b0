/*
 * A MonoBehaviour component exposing Unity's Start and Update lifecycle hooks.
 */
using UnityEngine;

public class PathGizmos : MonoBehaviour {

	void Start () {
	
	}
	
	void Update () {
	
	}
}
