/*
 * Gives a lazily found or created singleton with helpers that read layer 0 of an Animator to test
 * whether a named state is current, how far it has played, and whether its current loop is nearly
 * done.
 */
using UnityEngine;

namespace Talmenix.Olympic
{
  public class AnimatorInfo : MonoBehaviour 
  {
    private static AnimatorInfo instance;
    
    public static AnimatorInfo Instance
    {
        get
        {
            if( instance == null){
    			instance = FindObjectOfType(typeof(AnimatorInfo)) as AnimatorInfo;
    		}
    		if (instance == null){
    			// With no instance in the scene, a new GameObject is created to hold one.
    			GameObject infoObj = new GameObject("null");
    			instance = infoObj.AddComponent<AnimatorInfo>();
    		}
    		return instance;
        }
    }
  	
  	// Use this for initialization
  	void Start () {
  	
  	}
  	
  	// Update is called once per frame
  	void Update () 
    {
        
  	
  	}
    
    public bool isPlayOver(string animaName,Animator anima)
    {
        AnimatorStateInfo info =  anima.GetCurrentAnimatorStateInfo(0);
        // Fraction left before the next whole normalized time: 2.97 gives 0.03, which counts as
        // over when the named state is current; an exact whole value, 0 included, gives 0.
        var remaining = Mathf.CeilToInt(info.normalizedTime)-info.normalizedTime;
        if(info.IsName(animaName) && remaining<0.05f)
        {
            return true;
        }
        else
        {
            return false;
        }
    }
    
    public float GetNormalizedTime(string animaName, Animator anima)
    {
        AnimatorStateInfo info =  anima.GetCurrentAnimatorStateInfo(0);
        float normalizedTime = info.normalizedTime;
        if(info.IsName(animaName))
        {
            return normalizedTime;
        }
        else
        {
            return 0;
        }
    }
  
    public bool isPlayer(string animaName,Animator anima)
    {
        if(anima.GetCurrentAnimatorStateInfo(0).IsName(animaName))
        {
            return true;
        }
        else
        {
            return false;
        }
    }
  }
}
