/*
 * Holds a spawned flag that callers set through SetSpawned.
 */
using UnityEngine;

public class Door2 : MonoBehaviour
{
    [HideInInspector]
    public bool spawned = false;

    public void SetSpawned (bool val)
    {
        spawned = val;
    }
}
