// Engine stand-in (UnityEngine.AvatarIKHint): the joints an IK hint bends towards.
namespace UnityEngine
{
    public enum AvatarIKHint
    {
        LeftKnee,
        RightKnee,
        LeftElbow,
        RightElbow
    }
}
