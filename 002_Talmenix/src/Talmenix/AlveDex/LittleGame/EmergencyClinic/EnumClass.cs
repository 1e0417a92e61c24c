/*
 * Holds only empty private Start and Update methods and derives from no Unity type.
 */
namespace Talmenix.AlveDex.LittleGame.EmergencyClinic
{
    using UnityEngine;

    public class EnumClass
    {
      
        void Start()
        {

        }

        void Update()
        {

        }
    }
}
