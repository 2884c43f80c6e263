// Traffic asset stand-in: the traffic system's car navigation component. Plain: no traffic runs.
using UnityEngine;

public class TSNavigation : MonoBehaviour
{
}
