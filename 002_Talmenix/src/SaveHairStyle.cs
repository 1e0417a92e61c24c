/*
 * Declares a plain class whose Start method has an empty body.
 */
using Talmenix.Alvedex.Hair_Game;
using UnityEngine;

public class SaveHairStyle
{
         private void Start()
        {
            
        }
}
