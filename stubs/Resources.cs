// Engine stand-in (UnityEngine.Resources): Load returns what the host registered under a path,
// null for anything else. A GameObject registered here becomes a prefab: it leaves the scene and
// gets no messages, while its copies do.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Resources
    {
        static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

        public static Object Load(string path) => assets.TryGetValue(path, out Object asset) ? asset : null;

        public static T Register<T>(string path, T asset) where T : Object
        {
            if (asset is GameObject go) Engine.MakePrefab(go);
            assets[path] = asset;
            return asset;
        }
    }
}
