/*
 * Debug toggle: each Space press hides gb if IsShown is true and shows it otherwise.
 */
using UnityEngine;

namespace Talmenix.Painting
{
    public class GalleryTest : MonoBehaviour
    {
        public GalleryBase gb;
        
        private void Update()
        {
            if (Input.GetKeyDown(KeyCode.Space))
            {
                if (gb.IsShown)
                {
                    gb.Hide();
                }
                else
                {
                    gb.Show();
                }
            }
        }
    }
}
