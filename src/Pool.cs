using UnityEngine;
using System.Collections;

/// <summary>
/// Reuses inactive instances of prefab before creating new ones.
/// </summary>
public class Pool : MonoBehaviour
{
    public GameObject prefab;
    // Made with the pool, so a GetObject before this pool's Start already has a list.
    ArrayList objects = new ArrayList();

    public GameObject GetObject()
    {
        GameObject temp = null;
        bool found = false;
        // The whole list is scanned, so the last inactive object is returned.
        foreach (GameObject go in objects)
        {
            if (!go.activeInHierarchy)
            {
                found = true;
                temp = go;
            }
        }
        if (!found)
        {
            // New instances are returned inactive-state unchanged; callers activate them after
            // setting them up.
            temp = Instantiate(prefab);
            objects.Add(temp);
        }
        return temp;
    }

    public void TurnOffPool()
    {
        foreach (GameObject go in objects)
        {
            go.SetActive(false);
        }
    }
}
