/*
 * Eases each of four limbs from its animation into its IK target and hands the result to the
 * Animator. A MoveXToNewObject call stores the target transforms, full weights and speed through
 * SetLimb, and OnMoveXToObject starts or lets go of the movement later. Each Update raises a
 * limb's Amount towards 1. OnAnimatorIK then sends the target with weights scaled by that Amount.
 * EndMoveRightHand is raised on the frame the right hand first reaches its full weight.
 */
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// The character's IK. Each limb eases its weight towards the given weights at the given speed
/// while it moves to its object, and hands the result to the Animator in the IK pass: hands as
/// IK goals, elbows as IK hints.
/// </summary>
public class IKController : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so it points at the last IKController awoken.
    /// </summary>
    public static IKController I;
    public event UnityAction EndMoveRightHand;

    /// <summary>
    /// One limb's target and progress; the weight the Animator gets is Amount times PositionWeight
    /// or RotationWeight.
    /// </summary>
    private class Limb
    {
        public Transform Position;
        public Transform Rotation;
        public float PositionWeight;
        public float RotationWeight;
        public float Speed;
        public bool Move;
        /// <summary>
        /// Kept between 0 and 1: SetMove resets it to 0 and Update only moves it towards 1.
        /// </summary>
        public float Amount;
    }

    private Animator animator;
    private readonly Limb rightHand = new Limb();
    private readonly Limb rightElbow = new Limb();
    private readonly Limb leftHand = new Limb();
    private readonly Limb leftElbow = new Limb();

    private void Awake()
    {
        I = this;
        animator = GetComponent<Animator>();
    }

    // The weights are the limb's full IK weights, speed is how much of them it gains a second,
    // and move starts the movement now rather than at OnMove...ToObject(true).
    public void MoveRightHandToNewObject(Transform position, Transform rotation, float positionWeight, float rotationWeight, float speed, bool move)
    {
        SetLimb(rightHand, position, rotation, positionWeight, rotationWeight, speed, move);
    }

    public void MoveRightElbowToNewObject(Transform position, Transform rotation, float positionWeight, float rotationWeight, float speed, bool move)
    {
        SetLimb(rightElbow, position, rotation, positionWeight, rotationWeight, speed, move);
    }

    public void MoveLeftHandToNewObject(Transform position, Transform rotation, float positionWeight, float rotationWeight, float speed, bool move)
    {
        SetLimb(leftHand, position, rotation, positionWeight, rotationWeight, speed, move);
    }

    public void MoveLeftElbowToNewObject(Transform position, Transform rotation, float positionWeight, float rotationWeight, float speed, bool move)
    {
        SetLimb(leftElbow, position, rotation, positionWeight, rotationWeight, speed, move);
    }

    public void OnMoveRightHandToObject(bool move)
    {
        SetMove(rightHand, move);
    }

    public void OnMoveRightElbowToObject(bool move)
    {
        SetMove(rightElbow, move);
    }

    public void OnMoveLeftHandToObject(bool move)
    {
        SetMove(leftHand, move);
    }

    public void OnMoveLeftElbowToObject(bool move)
    {
        SetMove(leftElbow, move);
    }

    /// <summary>
    /// With move true the current Amount is kept, so a limb given a new target mid-way goes on from
    /// its present weight instead of restarting at 0.
    /// </summary>
    private void SetLimb(Limb limb, Transform position, Transform rotation, float positionWeight, float rotationWeight, float speed, bool move)
    {
        limb.Position = position;
        limb.Rotation = rotation;
        limb.PositionWeight = positionWeight;
        limb.RotationWeight = rotationWeight;
        limb.Speed = speed;
        SetMove(limb, move);
    }

    // Letting a limb go drops its weight at once.
    private void SetMove(Limb limb, bool move)
    {
        limb.Move = move;
        if (!move)
            limb.Amount = 0;
    }

    private void Update()
    {
        // Read before the limbs advance so that EndMoveRightHand fires only on the frame Amount
        // reaches 1. For example, at speed 2 and 0.3 s frames Amount goes 0.6 and then 1, and the
        // event fires on that second frame. A hand already at 1 does not fire it again.
        bool rightHandMoving = rightHand.Move && rightHand.Amount < 1;
        foreach (Limb limb in new[] { rightHand, rightElbow, leftHand, leftElbow })
            if (limb.Move)
                limb.Amount = Mathf.MoveTowards(limb.Amount, 1, limb.Speed * Time.deltaTime);
        if (rightHandMoving && rightHand.Amount >= 1 && EndMoveRightHand != null)
            EndMoveRightHand();
    }

    /// <summary>
    /// Limbs that were never given a target are skipped by SetGoal and SetHint, so the Animator
    /// keeps the weights it already has for them.
    /// </summary>
    private void OnAnimatorIK(int layerIndex)
    {
        SetGoal(AvatarIKGoal.RightHand, rightHand);
        SetGoal(AvatarIKGoal.LeftHand, leftHand);
        SetHint(AvatarIKHint.RightElbow, rightElbow);
        SetHint(AvatarIKHint.LeftElbow, leftElbow);
    }

    private void SetGoal(AvatarIKGoal goal, Limb limb)
    {
        if (limb.Position == null)
            return;
        animator.SetIKPosition(goal, limb.Position.position);
        animator.SetIKPositionWeight(goal, limb.Amount * limb.PositionWeight);
        animator.SetIKRotation(goal, limb.Rotation.rotation);
        animator.SetIKRotationWeight(goal, limb.Amount * limb.RotationWeight);
    }

    /// <summary>
    /// Hints carry only a position, so an elbow's Rotation and RotationWeight are not used.
    /// </summary>
    private void SetHint(AvatarIKHint hint, Limb limb)
    {
        if (limb.Position == null)
            return;
        animator.SetIKHintPosition(hint, limb.Position.position);
        animator.SetIKHintPositionWeight(hint, limb.Amount * limb.PositionWeight);
    }
}
