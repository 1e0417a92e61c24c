/*
 * Forwards Unity's enable and disable callbacks to two delegates supplied through Init. Until Init
 * runs, nothing fires, so an OnEnable raised while the component is being added to an active
 * object is not forwarded.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public class ItemEnableEvenHandler : MonoBehaviour
{
    private System.Action enableAction;
    private System.Action disableAction;
    void Start()
    {
        
    }
    public void Init(System.Action eAction, System.Action dAction)
    {
        enableAction = eAction;
        disableAction = dAction;
    }
    
    void OnEnable()
    {
        if (enableAction!=null)
            enableAction();
    }
    
    void OnDisable()
    {
        if (disableAction!=null)
            disableAction();
    }
    
    // Update is called once per frame
    void Update()
    {
        
    }
}
