using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Points Arrow at the first target, and hides it when there is none.
/// </summary>
public class CheckPointArrow : MonoBehaviour
{
    public static CheckPointArrow Instance;
    public GameObject Arrow;
    private readonly List<Transform> targets = new List<Transform>();

    private void Awake()
    {
        Instance = this;
        Arrow.SetActive(false);
    }

    public void AddTarget(Transform target)
    {
        targets.Add(target);
        Arrow.SetActive(true);
    }

    public void Remove(Transform target)
    {
        targets.Remove(target);
        Arrow.SetActive(targets.Count > 0);
    }

    public void Clear()
    {
        targets.Clear();
        Arrow.SetActive(false);
    }

    private void LateUpdate()
    {
        if (targets.Count > 0)
            Arrow.transform.rotation = Quaternion.LookRotation(targets[0].position - Arrow.transform.position);
    }
}
