namespace Talmenix.Alvedex
{
    /// <summary>
    /// The scene singleton that Talmenix.Alvedex code names; it is the LittleGame one, so Instance is found lazily, the
    /// first instance is kept, and subclasses call base.Awake()/base.OnDestroy().
    /// </summary>
    public class Singleton<T> : Talmenix.AlveDex.LittleGame.Singleton<T> where T : UnityEngine.MonoBehaviour
    {
    }
}
