/*
 * After each frame's updates, moves this object onto whatever the player currently controls; each
 * locked axis takes its Offset value instead of following.
 */
using UnityEngine;

public class Tracker : MonoBehaviour
{
    private Transform selfTrans;

    public bool fixX;
    public bool fixY;
    public bool fixZ;
    public Vector3 Offset = Vector3.zero;

    private void Awake()
    {
        selfTrans = transform;
    }


    private void LateUpdate()
    {
        Vector3 target = Player.CurrentObjectPlayerControl.position;
        if (fixX) target.x = Offset.x;
        if (fixY) target.y = Offset.y;
        if (fixZ) target.z = Offset.z;

        selfTrans.position = target;
    }
}
