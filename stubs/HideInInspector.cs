// Stand-in for Unity's engine (not Unity's code): keeps a field out of the editor's inspector.
using System;

namespace UnityEngine
{
	public class HideInInspector : Attribute
	{
	}
}
