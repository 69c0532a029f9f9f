/*
 * Gives a subclass a shared instance found lazily. The first Instance read searches the scene for
 * a T and caches it. If none is found, it logs an error, returns null and searches again on the
 * next read.
 */
using UnityEngine;

namespace UnityGameApp
{
    /// <summary>
    /// Generic singleton - all singleton classes inherit from singleton
    /// </summary>
    public class Singleton<T> : MonoBehaviour where T : MonoBehaviour {
        protected static T instance;
        public static T Instance {
            get {

                if (instance == null) {
                    instance = (T)FindObjectOfType(typeof(T));
                    if (instance == null)
                        Debug.LogError("An instance of " + typeof(T) + " is needed in the scene, but there is none.");

                }

                return instance;
            }
        }
    }
}
