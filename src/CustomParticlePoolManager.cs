/*
 * Plays grenade explosion effects at requested positions by reusing a pool of five instances, each
 * made in Start from a randomly chosen prefab. GetExplosionParticle takes the first free slot,
 * marks it busy and starts a coroutine that stops and hides it and frees the slot after 1.8
 * seconds. When every slot is busy, it spawns a temporary instance that is destroyed after the
 * same delay. The pool array and the busy dictionary share indices, so both must be built
 * together.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CustomParticlePoolManager : MonoBehaviour {

	public GameObject[] grenadeExplosions;
	[HideInInspector]
	public GameObject[] explosionPool;

	/// <summary>
	/// Busy flag per pool index: true while that instance is playing, false when it can be handed
	/// out again.
	/// </summary>
	Dictionary<int , bool> explosionPoolDict;

	int explosionPoolSize = 5;

	bool explosionPoolAvailable = true;

	// Use this for initialization
	void Start () {
		
		explosionPool = new GameObject[explosionPoolSize];
		explosionPoolDict = new Dictionary<int, bool> (explosionPoolSize);

		for (int i = 0; i < explosionPoolSize; i++) {
			GameObject obj = Instantiate (grenadeExplosions [Random.Range(0 , grenadeExplosions.Length)]);
			explosionPool [i] = obj;
			explosionPoolDict [i] = false;
		}
	}

	#region EXPLOSION POOL
	bool IsExplosionPoolAvailable()
	{
		for (int i = 0; i < explosionPoolSize; i++) {
			if(explosionPoolDict[i] == false)
				return true;
		}
		return false;
	}

	public void GetExplosionParticle(Vector3 position)
	{
		if (IsExplosionPoolAvailable ()) {
			
			for (int i = 0; i < explosionPoolSize; i++) {
				
				if (explosionPoolDict [i] == true)
					continue;
				
				explosionPoolDict [i] = true;

				explosionPool [i].transform.position = position;
			
				// Stopping before Play makes the effect restart from its beginning.
				explosionPool [i].GetComponent<ParticleSystem> ().Stop ();
				explosionPool [i].GetComponent<ParticleSystem> ().Play ();
				explosionPool [i].SetActive (true);

				StartCoroutine (ResetThisParticle (explosionPool [i]));

				break;
			}
		} else {
			GameObject obj = Instantiate (grenadeExplosions [Random.Range(0 , grenadeExplosions.Length)] , position , Quaternion.identity);
			obj.GetComponent<ParticleSystem> ().Stop ();
			obj.GetComponent<ParticleSystem> ().Play ();
			StartCoroutine (DestroyThisParticle (obj));
		}
	}

	IEnumerator ResetThisParticle(GameObject go)
	{
		yield return new WaitForSeconds (1.8f);
		go.GetComponent<ParticleSystem> ().Stop ();
		go.SetActive (false);

		// The slot is found by reference rather than passed in. An object that is not in the pool
		// gives -1 and leaves every flag unchanged.
		int index = System.Array.IndexOf (explosionPool, go);
		if (index >= 0)
			explosionPoolDict [index] = false;
	}

	IEnumerator DestroyThisParticle(GameObject go)
	{
		yield return new WaitForSeconds (1.8f);
		Destroy (go);
	}
	#endregion
}
