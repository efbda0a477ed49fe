// Stand-in for the CnControls virtual joystick: GetAxis returns the axis values that the host sets.
using System.Collections.Generic;

namespace CnControls
{
	public static class CnInputManager
	{
		public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

		public static float GetAxis(string axisName)
		{
			float value;
			axes.TryGetValue(axisName, out value);
			return value;
		}
	}
}
