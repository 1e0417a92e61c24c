namespace Talmenix.AlveDex.LittleGame.EmergencyClinic
{
    /// <summary>
    /// Empty singleton with no state of its own.
    /// </summary>
    public class DataManage : Singleton<DataManage>
    {
        // Use this for initialization
        void Start()
        {
        }

        // Update is called once per frame
        void Update()
        {
        }
    }
}
