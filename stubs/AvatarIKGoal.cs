// Engine stand-in (UnityEngine.AvatarIKGoal): the limbs an IK goal moves.
namespace UnityEngine
{
    public enum AvatarIKGoal
    {
        LeftFoot,
        RightFoot,
        LeftHand,
        RightHand
    }
}
