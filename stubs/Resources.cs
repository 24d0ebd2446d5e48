// Stand-in for Unity's engine (not Unity's code): loads Resources/<path>.txt beside the program.
using System;
using System.IO;

namespace UnityEngine
{
	public static class Resources
	{
		/// <summary>
		/// A TextAsset, or null when there is no such file.
		/// </summary>
		public static T Load<T>( string path ) where T : Object
		{
			string	strFile = Path.Combine( AppContext.BaseDirectory, "Resources", path + ".txt" );
			return ( File.Exists( strFile ) ? new TextAsset( File.ReadAllText( strFile ) ) as T : null );
		}
	}
}
