/*
 * Registers the first Player as a singleton and exposes its transform and sibling components
 * through static fields. Entering a car points CurrentObjectPlayerControl at the car, parents the
 * player under it and deactivates it. Exiting restores the control target, the saved parent and
 * the active state.
 */
using UnityEngine;

public class Player : MonoBehaviour
{
    public static Player Instance = null;
    [HideInInspector] public static Transform PlayerTransform;
    [HideInInspector] public static GameObject PlayerGameObject;
    [HideInInspector] public static Transform CurrentObjectPlayerControl;
    [HideInInspector] public static MoneyOwner PlayerMoney;
    [HideInInspector] public static Healther PlayerHealth;
    [HideInInspector] public static Weapon PlayerWeapon;
    [HideInInspector] public static Damager PlayerDamager;
    private Transform curParent;

    private void Awake()
    {

        if (Instance == null)
        {
            Instance = this;
        }
        else
        {
            // A later duplicate destroys itself and returns before it can overwrite the static
            // references.
            Destroy(gameObject);
            return;
        }

        PlayerGameObject = gameObject;
        PlayerTransform = CurrentObjectPlayerControl = transform;
        // The original parent is saved so OnExitCar can reattach the player where it was.
        curParent = PlayerTransform.parent;
        PlayerMoney = GetComponent<MoneyOwner>();
        PlayerHealth = GetComponent<Healther>();
        PlayerWeapon = GetComponent<Weapon>();
        PlayerDamager = GetComponent<Damager>();
    }

    private void Start()
    {
        // If the viewer instance is null at this point, this player never reacts to car events.
        if (UIControlViewer.inst != null)
        {
            UIControlViewer.inst.OnGetInCar += OnSeatCar;
            UIControlViewer.inst.OnGetOutOfCar += OnExitCar;
        }
    }

    private void OnSeatCar(GameObject sender)
    {
        if (sender != null)
        {
            var newTransform = sender.transform;
            CurrentObjectPlayerControl = newTransform;

            PlayerTransform.SetParent(newTransform);
            PlayerGameObject.SetActive(false);
        }
    }

    private void OnExitCar(GameObject sender)
    {
        CurrentObjectPlayerControl = PlayerTransform;

        PlayerTransform.SetParent(curParent);
        PlayerGameObject.SetActive(true);
    }
}
