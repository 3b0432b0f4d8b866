/*
 * Sets touching while any trigger overlaps this object and clears it as soon as one exits.
 */
using UnityEngine;

public class ClimbCheck : MonoBehaviour {
	public bool touching;
	// Use this for initialization
	void Start () {
		touching=false;
	}

	void OnTriggerEnter(Collider other){
		touching = true;
	}
	void OnTriggerStay(Collider other){
		touching = true;
	}
	void OnTriggerExit (Collider other){
		touching = false;
	}
}
