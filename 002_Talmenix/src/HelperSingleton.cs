/*
 * Gives one shared T: the getter returns the stored or scene-found component, otherwise adds T to
 * a "_Helper" object, and Awake records each new instance.
 */
using UnityEngine;

public class HelperSingleton<T> : MonoBehaviour where T : MonoBehaviour{
	
	private static T instance;

	public static  T Instance
	{
		get
		{
			if(instance == null)
			{
                instance = (T) FindObjectOfType( typeof(T));
                if (instance == null) 
                {
                    GameObject rootParent = GameObject.Find("_Helper");
                    if (rootParent == null) {
                        rootParent = new GameObject("_Helper");
                    }
                    instance = rootParent.AddComponent<T>();
                }
			}
			
			return instance;
		}
	}

	
	void Awake () {
		instance = this as T; 
	}
	
	protected virtual void OnDestroy()
	{
		// A duplicate being destroyed leaves the stored instance in place.
		if (instance == this)
			instance = null;
	}
}
