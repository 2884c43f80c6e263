using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// The driving controls. While the player drives a car, that car carries the tag Player.
/// </summary>
public class UIControlViewer : MonoBehaviour
{
    public static UIControlViewer inst;
    public event UnityAction<GameObject> OnGetInCar;
    public event UnityAction<GameObject> OnGetOutOfCar;
    private GameObject car;
    private string carTag;

    private void Awake()
    {
        inst = this;
    }

    public void GetInCar(GameObject newCar)
    {
        car = newCar;
        carTag = car.tag;
        car.tag = "Player";
        if (OnGetInCar != null)
            OnGetInCar(car);
    }

    public void GetOutCar()
    {
        if (car == null)
            return;
        GameObject oldCar = car;
        car = null;
        oldCar.tag = carTag;
        if (OnGetOutOfCar != null)
            OnGetOutOfCar(oldCar);
    }
}
