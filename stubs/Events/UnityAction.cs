// Engine stand-in (UnityEngine.Events.UnityAction): the engine's callback delegates.
namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);
}
