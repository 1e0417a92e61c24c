/*
 * Gives each MonoBehaviour type T one static access point: Instance returns the cached component,
 * or searches the scene with FindObjectOfType whenever the cache is null. Awake registers the
 * component unless a non-null instance is already cached, and OnDestroy clears the cache so the
 * next read searches again. activeSelf and Enabled read and write through Instance.
 */
using UnityEngine;

namespace Talmenix.AlveDex.LittleGame{
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour {

    private static T _instance;
    
    public static bool activeSelf{
        get{
            return Instance.gameObject.activeSelf;
        }
        set{
            Instance.gameObject.SetActive(value);
        }
    }

    public static bool Enabled{
        get{
            return Instance.enabled;
        }
        set{
            var t=Instance;
            t.enabled=value;
        }
    }

    public static bool isNullOfInstance{
        get{
            if (_instance == null)
                return true;
            return false;
        }
    }
    
    public static T Instance {
        get {
            if (_instance == null) {
                    _instance=GameObject.FindObjectOfType<T>() as T;
            }
            return _instance;
        }
        private set {
            // A second copy's Awake cannot replace the cached one, but assigning null always
            // clears it.
            if (_instance != null && value!=null)
                return;
            _instance = value;
        }
    }
    
    protected virtual void Awake()          
    { 
        Instance=this as T;
    }

    protected virtual void OnDestroy()
    {
        Instance = null;
    }
}
}
