// Engine stand-in (UnityEngine.Behaviour): a component that can be turned off; the frame
// messages reach only enabled ones.
namespace UnityEngine
{
    public class Behaviour : Component
    {
        public bool enabled = true;
    }
}
