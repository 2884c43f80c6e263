// Engine stand-in (UnityEngine.Animator): parameter hashes, and the IK goals and hints that the
// scripts set in the IK pass. Nothing is animated; what is set is kept so it can be read, and it
// is cleared before each IK pass, as the engine needs it set every frame.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        static readonly Dictionary<string, int> hashes = new Dictionary<string, int>();
        readonly Vector3[] goalPositions = new Vector3[4], hintPositions = new Vector3[4];
        readonly Quaternion[] goalRotations = new Quaternion[4];
        readonly float[] goalPositionWeights = new float[4], goalRotationWeights = new float[4], hintWeights = new float[4];

        // Distinct names get distinct ids.
        public static int StringToHash(string name)
        {
            if (!hashes.TryGetValue(name, out int hash)) hashes[name] = hash = hashes.Count + 1;
            return hash;
        }

        public void SetIKPosition(AvatarIKGoal goal, Vector3 position) => goalPositions[(int)goal] = position;
        public void SetIKPositionWeight(AvatarIKGoal goal, float weight) => goalPositionWeights[(int)goal] = weight;
        public void SetIKRotation(AvatarIKGoal goal, Quaternion rotation) => goalRotations[(int)goal] = rotation;
        public void SetIKRotationWeight(AvatarIKGoal goal, float weight) => goalRotationWeights[(int)goal] = weight;
        public void SetIKHintPosition(AvatarIKHint hint, Vector3 position) => hintPositions[(int)hint] = position;
        public void SetIKHintPositionWeight(AvatarIKHint hint, float weight) => hintWeights[(int)hint] = weight;
        public Vector3 GetIKPosition(AvatarIKGoal goal) => goalPositions[(int)goal];
        public float GetIKPositionWeight(AvatarIKGoal goal) => goalPositionWeights[(int)goal];
        public Quaternion GetIKRotation(AvatarIKGoal goal) => goalRotations[(int)goal];
        public float GetIKRotationWeight(AvatarIKGoal goal) => goalRotationWeights[(int)goal];
        public Vector3 GetIKHintPosition(AvatarIKHint hint) => hintPositions[(int)hint];
        public float GetIKHintPositionWeight(AvatarIKHint hint) => hintWeights[(int)hint];

        internal void ResetIK()
        {
            System.Array.Clear(goalPositionWeights);
            System.Array.Clear(goalRotationWeights);
            System.Array.Clear(hintWeights);
        }
    }
}
