// Stand-ins for MiniJSON (only named by a using alias) and the AnimatedSoldierVIEW component (only a
// field type): the scripts use none of their members.
using UnityEngine;

namespace MiniJSON
{
	public static class Json
	{
	}
}

public class AnimatedSoldierVIEW : MonoBehaviour
{
}
