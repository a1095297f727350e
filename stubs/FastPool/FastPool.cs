// Stand-in for the FastPool plug-in (FastPoolManager, FastPool, IFastPoolItem): pools by id, each
// with the prefab the scene gives it. FastInstantiate reuses an inactive clone or makes a new one,
// then calls OnFastInstantiate on its IFastPoolItem components; FastDestroy calls OnFastDestroy and
// deactivates the object for reuse.
using System.Collections.Generic;
using UnityEngine;

public interface IFastPoolItem
{
    void OnFastInstantiate();
    void OnFastDestroy();
}

public class FastPool
{
    public int ID;
    public GameObject sourcePrefab;
    readonly List<GameObject> cache = new List<GameObject>();

    public GameObject FastInstantiate(Transform parent = null) => Take(parent, null, null);

    public GameObject FastInstantiate(Vector3 position, Quaternion rotation, Transform parent = null) => Take(parent, position, rotation);

    public T FastInstantiate<T>(Vector3 position, Quaternion rotation, Transform parent = null) where T : Component =>
        FastInstantiate(position, rotation, parent).GetComponent<T>();

    GameObject Take(Transform parent, Vector3? position, Quaternion? rotation)
    {
        cache.RemoveAll(g => g == null);
        GameObject go;
        if (cache.Count > 0)
        {
            go = cache[cache.Count - 1];
            cache.RemoveAt(cache.Count - 1);
            go.transform.SetParent(parent, false);
            if (position.HasValue)
                go.transform.position = position.Value;
            if (rotation.HasValue)
                go.transform.rotation = rotation.Value;
            go.SetActive(true);
        }
        else
        {
            go = position.HasValue
                ? Object.Instantiate(sourcePrefab, position.Value, rotation.Value, parent)
                : Object.Instantiate(sourcePrefab, parent, false);
        }
        foreach (IFastPoolItem item in go.GetComponentsInChildren<IFastPoolItem>(true))
            item.OnFastInstantiate();
        return go;
    }

    public void FastDestroy(GameObject go)
    {
        if (go == null || !go.activeSelf)
            return;
        foreach (IFastPoolItem item in go.GetComponentsInChildren<IFastPoolItem>(true))
            item.OnFastDestroy();
        go.SetActive(false);
        cache.Add(go);
    }

    public void FastDestroy<T>(T component) where T : Component => FastDestroy(component.gameObject);
}

public class FastPoolManager : MonoBehaviour
{
    /// <summary>The scene's pools: their ids and prefabs.</summary>
    public List<FastPool> Pools = new List<FastPool>();

    static FastPoolManager instance;

    private void Awake()
    {
        instance = this;
    }

    public static FastPool GetPool(int id, GameObject prefab = null, bool createIfNotExists = true)
    {
        FastPool pool = instance ? instance.Pools.Find(p => p.ID == id) : null;
        if (pool == null && createIfNotExists && prefab != null && instance)
            instance.Pools.Add(pool = new FastPool { ID = id, sourcePrefab = prefab });
        return pool;
    }
}
