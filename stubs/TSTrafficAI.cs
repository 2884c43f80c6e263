// Traffic asset stand-in: the traffic system's car driver component. Plain: no traffic runs.
using UnityEngine;

public class TSTrafficAI : MonoBehaviour
{
}
