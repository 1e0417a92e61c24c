/*
 * Keeps a static reference to the first awakened component of type T, exposed through Ins. Later
 * copies either remove themselves or log an error. Only the registered copy gets OnAwake, while
 * every copy gets OnDestroying.
 */
using UnityEngine;

namespace DraveTia {
    public abstract class MonoSingleton<T> : MonoBehaviour where T : MonoBehaviour {
        private static T instance;

        public static T Ins {
            get {
                return instance;
            }
        }

        public bool destroyWhenMultiple;

        void Awake() {
            if (instance == null) {
                instance = this as T;
                OnAwake();
            } else if (destroyWhenMultiple) {
                // Destroys only this component, leaving its GameObject in place.
                Destroy(this);
            } else {
                if (logErrorWhenMultiple) {
                    Debug.LogError("there's already an instance of Singleton \"" + GetType() + "\" present!");
                }
            }
        }

        protected abstract void OnAwake();

        void OnDestroy() {
            OnDestroying();
            // Only the registered copy clears the reference, so destroying a duplicate leaves Ins
            // pointing at the original.
            if (instance == this) {
                instance = null;
            }
        }

        protected abstract void OnDestroying();

        public bool logErrorWhenMultiple = true;
    }
}
