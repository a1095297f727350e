using UnityEngine;

/// <summary>
/// A spawn point in front of a barricade: the barricade its zombies demolish or vault, and whether
/// a zombie has taken the point.
/// </summary>
public class ConnectedObstacle : MonoBehaviour
{
    public Obstacle Obstacle;

    [HideInInspector]
    public bool Spawned;
}
