/*
 * Records one static instance per T on Awake and exposes it, with static shortcuts to its
 * GameObject's active state and its own enabled flag.
 */
using UnityEngine;

public  class KSingleton<T> : MonoBehaviour where T : MonoBehaviour
{

    private static T _instance;

    public static T Instance
    {
        get
        {
            // Logs a message when read before any instance has awakened or after it was cleared,
            // but still returns null.
            if (_instance == null)
            {
                Debug.Log("Wrong Singon "+typeof(T));
            }
            return _instance;

        }
        private set
        {
            // A second non-null assignment is ignored, so the first awakened instance stays
            // registered, while assigning null always clears it.
            if ((_instance != null) && (value != null))
            {
                return;
            }
            _instance = value;
        }
    }


    public static bool activeSelf
    {
        get
        {
            return KSingleton<T>.Instance.gameObject.activeSelf;
        }
        set
        {
            KSingleton<T>.Instance.gameObject.SetActive(value);
        }
    }

    public static bool Enabled
    {
        get
        {
            return KSingleton<T>.Instance.enabled;
        }
        set
        {
            T t = KSingleton<T>.Instance;
            t.enabled = value;
        }
    }

    protected virtual void Awake()
    {
        Instance = this as T;
    }

    protected virtual void OnDestroy()
    {
        if (Instance == this)
        {
            Instance = null;
        }
    }

}
