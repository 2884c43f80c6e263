using UnityEngine;

public class ObjectCreator : MonoBehaviour
{
    public static ObjectCreator Instance;

    private void Awake()
    {
        Instance = this;
    }

    public GameObject CreateFromNewPrefab(string name)
    {
        return Instantiate(PrefabsData.Get(name));
    }

    public void DestroyObject(GameObject obj)
    {
        Destroy(obj);
    }
}
