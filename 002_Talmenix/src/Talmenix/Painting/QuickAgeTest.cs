/*
 * Holds only a single inspector flag, isAdvMode, with no behaviour.
 */
using UnityEngine;

namespace Talmenix.Painting
{
	public class QuickAgeTest : MonoBehaviour
	{
		public bool isAdvMode;
	}
}
