/*
 * Empty component with no fields and no callbacks, so it adds no behaviour.
 */
using UnityEngine;

namespace Talmenix.Painting
{
	public class SceneAddition : MonoBehaviour
	{
	}
}
