// Stand-in for Unity's engine (not Unity's code): the log, written to the error stream.
using System;

namespace UnityEngine
{
	public static class Debug
	{
		public static void LogError( object message )
		{
			Console.Error.WriteLine( message );
		}
	}
}
