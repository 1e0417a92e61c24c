/*
 * Bobs an arrow up and down while running: each frame its anchored y is originY plus amplitude
 * times sin(time × intensity), so it swings by amplitude above and below its rest height.
 */
using UnityEngine;

namespace Talmenix.Product
{
    public class PCScheduleDownloadAnim : MonoBehaviour
    {
        [SerializeField]
        private RectTransform arrow;

        [SerializeField]
        private float amplitude;

        [SerializeField]
        private float intensity;

        [SerializeField]
        private float originY;

        private float time;

        private bool isRunning;

        void Awake()
        {
            // The serialized value is replaced by the arrow's layout position, which StopAnim
            // restores.
            originY = arrow.anchoredPosition.y;
        }

        void Update()
        {
            if(!isRunning)
                return;
            
            time += Time.deltaTime;
            var offset = amplitude * Mathf.Sin (time * intensity);
            arrow.SetAnchoredY(originY + offset);
        }

        public void StartAnim()
        {
            isRunning = true;
            // Resetting time starts the wave at sin 0, so the arrow begins at rest rather than
            // jumping.
            time = 0f;
        }

        public void StopAnim()
        {
            isRunning = false;
            arrow.SetAnchoredY(originY);
        }
    }
}
