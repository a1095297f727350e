/*
 * Spins the object clockwise about its z axis at 125 degrees per second.
 */
using UnityEngine;

public class LoadingIconRotate : MonoBehaviour
{
	private Transform tr;

	private Vector3 tempRotation = Vector3.zero;

	void Awake ()
	{
		tr = transform;
	}

	void Update ()
	{
		
		tempRotation.z -= Time.deltaTime * 125;	
		tr.localEulerAngles = tempRotation;
		
	}
}
