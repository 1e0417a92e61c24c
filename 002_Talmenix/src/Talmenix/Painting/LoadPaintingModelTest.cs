/*
 * Holds only an inspector-set path string and has no behaviour.
 */
using Talmenix;
using DG.Tweening;
using UnityEngine;

namespace Talmenix.Painting
{
	public class LoadPaintingModelTest : MonoBehaviour
	{
		public string path;
	}
}
