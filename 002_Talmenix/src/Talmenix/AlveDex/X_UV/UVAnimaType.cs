/*
 * Names the two UV animation kinds, In (0) and Out (1), matching HappyStreet's UVAnimaType while
 * being a separate type.
 */
using UnityEngine;

namespace Talmenix.Alvedex.X_UV
{
	public enum UVAnimaType
	{
		In,

		Out,
	}
}
