using UnityEngine;

namespace Talmenix.Painting
{
	public class SelectAgeTest : MonoBehaviour
	{
		// Use this for initialization
		void Start ()
		{
			// Outside the editor and debug builds the component removes itself, so these shortcuts
			// never run there.
			if (!Application.isEditor && !Debug.isDebugBuild)
			{
				Destroy(this);
			}
		}
		
		public void Show()
		{
			// Wipes every saved preference, not just the age choice.
			PlayerPrefs.DeleteAll();
			FindObjectOfType<PaintingMenu>().OpenAgeSelector();
		}
		// Update is called once per frame
		void Update ()
		{
			if (Input.GetKeyDown(KeyCode.Space))
			{
				FindObjectOfType<PaintingMenu>().OpenAgeSelector();
			}
		}
	}
}
