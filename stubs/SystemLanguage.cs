// Engine stand-in (UnityEngine.SystemLanguage): the languages the scripts tell apart.
namespace UnityEngine
{
    public enum SystemLanguage
    {
        English,
        Russian
    }
}
