using UnityEngine;

namespace Talmenix.Alvedex.HappyStreet.Smallcloud
{
	/// <summary>
	/// Forces the ice material's render queue so the ice draws after lower-queue materials, such as
	/// the electrode beneath it.
	/// </summary>
	public class IceRenderer : MonoBehaviour
	{
		Renderer iceRenderer;
		// Use this for initialization
		void Start()
		{
			iceRenderer = GetComponentInChildren<Renderer>();
			iceRenderer.material.renderQueue = 8000;
		}

		// Update is called once per frame
		void Update()
		{

		}
	}
}
