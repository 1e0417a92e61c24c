/*
 * Debug entry tagged with a MethodEntry label; calling it toggles WindowDebug.
 */
using Talmenix.Framework;
using Talmenix.Cube;

namespace Talmenix.Painting
{
	public class TestMethods
	{
		/// <summary>
		/// 打开关闭设备日志
		/// </summary>
		[MethodEntry("屏幕打印开关")]
		private static void ToggleWindowDebug()
		{
			WindowDebug.Toggle();
		}
	}
}
