// Engine stand-in (UnityEngine.Input): the keys pressed in this frame, given to Engine.RunFrame.
namespace UnityEngine
{
    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) => Engine.keysDown.Contains(key);
    }
}
