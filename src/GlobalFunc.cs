using UnityEngine;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;

public static class GlobalFunc
{
	private static Dictionary<Type, Dictionary<int, object>>	m_StaticTables = new Dictionary<Type, Dictionary<int, object>>();
	
	/// <summary>
	/// The row with this Id, or null; a table is read once, from Resources/StaticData/<TypeName>,
	/// whose first line names the fields.
	/// </summary>
	public static T GetStaticDataById<T>( int nId ) where T : class, new()
	{
		Dictionary<int, object>	table = null;
		if( !m_StaticTables.TryGetValue( typeof( T ), out table ) )
		{
			table = new Dictionary<int, object>();
			List<string[]>	records = ReadRecords( "StaticData/" + typeof( T ).Name );
			for( int i = 1; i < records.Count; ++i )
			{
				T	row = new T();
				for( int j = 0; j < records[0].Length; ++j )
				{
					FieldInfo	field = typeof( T ).GetField( records[0][j] );
					field.SetValue( row, field.FieldType.IsEnum ? Enum.Parse( field.FieldType, records[i][j] )
						: Convert.ChangeType( records[i][j], field.FieldType, CultureInfo.InvariantCulture ) );
				}
				table.Add( ( int )typeof( T ).GetField( "Id" ).GetValue( row ), row );
			}
			m_StaticTables.Add( typeof( T ), table );
		}
		
		object	data = null;
		table.TryGetValue( nId, out data );
		return ( data as T );
	}
	
	/// <summary>
	/// The records of a text resource: one a line, its fields split by white space.
	/// </summary>
	public static List<string[]> ReadRecords( string strPath )
	{
		List<string[]>	records = new List<string[]>();
		foreach( string strLine in Resources.Load<TextAsset>( strPath ).text.Split( '\n' ) )
		{
			string[]	fields = strLine.Split( ( char[] )null, StringSplitOptions.RemoveEmptyEntries );
			if( fields.Length > 0 )
			{
				records.Add( fields );
			}
		}
		return ( records );
	}
	
	/// <summary>
	/// With eOnlyLayer, only the objects now on that layer are moved.
	/// </summary>
	public static void SetLayer( GameObject gameObject, EGameLayer eLayer, bool bRecursive, EGameLayer? eOnlyLayer = null )
	{
		if( eOnlyLayer == null || gameObject.layer == ( int )eOnlyLayer )
		{
			gameObject.layer = ( int )eLayer;
		}
		if( bRecursive )
		{
			foreach( Transform child in gameObject.transform )
			{
				SetLayer( child.gameObject, eLayer, true, eOnlyLayer );
			}
		}
	}
}
