using UnityEngine;

namespace MoreGame
{
    /// <summary>The one T in the scene, made on a new game object when there is none.</summary>
    public class MonoSingleton<T> : MonoBehaviour where T : MonoSingleton<T>
    {
        private static T s_instance;
        public static T Instance
        {
            get
            {
                if (!s_instance) s_instance = FindObjectOfType<T>();
                if (!s_instance) s_instance = new GameObject(typeof(T).Name).AddComponent<T>();
                return s_instance;
            }
        }
    }
}
