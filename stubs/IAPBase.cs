// Billing service stand-in: the store's catalogue (ids and prices) is set by the scene. It answers
// unpaid: Buy raises PurchaseEffect only once a test's own call has set PurchasesPaid.
using UnityEngine;
using UnityEngine.Events;

public class IAPBase : MonoBehaviour
{
    public static IAPBase Instance;
    public static bool PurchasesPaid;
    public string[] Ids;
    public string[] Prices;
    public bool GlobalInit;
    public event UnityAction<string> PurchaseEffect;

    void Awake()
    {
        Instance = this;
        GlobalInit = true;
    }

    public string[] GetIdAllItems() => Ids;

    public string GetPriceFull(string id) => Prices[System.Array.IndexOf(Ids, id)];

    public void Buy(string id)
    {
        if (PurchasesPaid && PurchaseEffect != null) PurchaseEffect(id);
        else Debug.Log("IAPBase: " + id + " is not paid");
    }
}
