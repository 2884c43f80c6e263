/*
 * Points an IKController's hands and elbows at four child transforms of this object. Awake caches
 * the children and Start fetches the shared IKController.I, so Init and Active only work after
 * Start. Active(true) starts the moves and runs the Init callback once the right hand finishes.
 */
using UnityEngine;
using System;

public class IkWeaponPoints : MonoBehaviour 
{
    IKController ikCntrl;
    public Int32 ID;

    [HideInInspector]
    Transform RightHand;
    [HideInInspector]
    Transform LeftHand;
    [HideInInspector]
    Transform RightElbow;
    [HideInInspector]
    Transform LeftElbow;

    Action CallBack;

    void Awake()
    {
		Transform tr = transform;

		// The children must be ordered right hand, left hand, right elbow, left elbow; with fewer
		// than four, GetChild throws.
		RightHand = tr.GetChild(0);
		LeftHand = tr.GetChild(1);
		RightElbow = tr.GetChild(2);
		LeftElbow = tr.GetChild(3);
    }

    void Start()
    {
        ikCntrl = IKController.I;
    }

    public void Init(Action callback)
    {
        CallBack = callback;

        ikCntrl.MoveRightHandToNewObject(RightHand, RightHand, 1f, 1f, 2f, false);
		ikCntrl.MoveRightElbowToNewObject(RightElbow, RightElbow, 1f, 1f, 2f, false);

		ikCntrl.MoveLeftHandToNewObject(LeftHand, LeftHand, 1f, 1f, 2f, false);
		ikCntrl.MoveLeftElbowToNewObject(LeftElbow, LeftElbow, 1f, 1f, 2f, false);
    }

    public void Active(bool state)
    {
		if(state)
		{
			// Removing before adding stops a repeated Active(true) from subscribing twice and
			// firing the callback twice.
			ikCntrl.EndMoveRightHand -= ActiveCallback;
			ikCntrl.EndMoveRightHand += ActiveCallback;
		}
		else
			ikCntrl.EndMoveRightHand -= ActiveCallback;

		ikCntrl.OnMoveRightHandToObject(state);
		ikCntrl.OnMoveRightElbowToObject(state);

		ikCntrl.OnMoveLeftHandToObject(state);
		ikCntrl.OnMoveLeftElbowToObject(state);

		ikCntrl.enabled = state;
    }

    void ActiveCallback()
    {
		ikCntrl.EndMoveRightHand -= ActiveCallback;
		if(CallBack != null)
			CallBack();
    }
}
