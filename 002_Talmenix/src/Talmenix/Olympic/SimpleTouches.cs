using System.Collections.Generic;
using UnityEngine;

namespace Talmenix.Olympic
{
    /// <summary>
    /// The touches on the screen this frame, each with where it began; where there is none, the mouse counts as one.
    /// </summary>
    public class SimpleTouches : MonoBehaviour
    {
        public class SimpleTouchData
        {
            public Vector2 origin;
            public Vector2 current;
            public TouchPhase phase;
        }

        private readonly Dictionary<int, Vector2> _origins = new Dictionary<int, Vector2>();
        private const int MOUSE = -1;

        public List<SimpleTouchData> GetData()
        {
            var data = new List<SimpleTouchData>();
            for (int i = 0; i < Input.touchCount; i++)
            {
                var touch = Input.GetTouch(i);
                if (touch.phase == TouchPhase.Began)
                    _origins[touch.fingerId] = touch.position;
                data.Add(Data(touch.fingerId, touch.position, touch.phase));
            }
            // a phone mirrors its finger as the mouse: the mouse counts only where there is no touch
            if (Input.touchCount > 0)
                return data;
            Vector2 mouse = Input.mousePosition;
            if (Input.GetMouseButtonDown(0))
            {
                _origins[MOUSE] = mouse;
                data.Add(Data(MOUSE, mouse, TouchPhase.Began));
            }
            else if (Input.GetMouseButtonUp(0))
                data.Add(Data(MOUSE, mouse, TouchPhase.Ended));
            else if (Input.GetMouseButton(0))
                data.Add(Data(MOUSE, mouse, TouchPhase.Moved));
            return data;
        }

        private SimpleTouchData Data(int id, Vector2 position, TouchPhase phase)
        {
            Vector2 origin;
            if (!_origins.TryGetValue(id, out origin))
                origin = position;
            if (phase == TouchPhase.Ended || phase == TouchPhase.Canceled)
                _origins.Remove(id);
            return new SimpleTouchData { origin = origin, current = position, phase = phase };
        }
    }
}
