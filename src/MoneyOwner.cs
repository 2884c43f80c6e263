using UnityEngine;

public class MoneyOwner : MonoBehaviour
{
    public int Cash;
}
