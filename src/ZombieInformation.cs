/*
 * Per-prefab data read by the other zombie components: pool numbers, gender, spawn slot and root
 * object.
 */
using UnityEngine;

public class ZombieInformation : MonoBehaviour{

    public int ZombiePoolNumber;
    public int RagdollPoolNumber;
    //Saving gender for sound effects.
    public bool isFemale = false;
    public int SpawnPositionIndex;

    public GameObject rootObject;
}
