/*
 * Parses an effect description into per-node bone names, positions and rotations, then clones one
 * empty GameObject per node. LoadEffect fills all the tables at once and sets AssetReady, and
 * PlayerBody reads them through EffectFigure. ReleaseEffect empties every table and clears
 * AssetReady, so a later CloneEffect returns an empty list.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Globalization;

/// <summary>
/// Reads Resources/Effects/<name>: one node a line, "node bone x,y,z x,y,z" (position, then
/// rotation), where "-" is no bone.
/// </summary>
public class EffectLoader
{
	private List<string>	m_EffectNodes = new List<string>();
	private Dictionary<string, string>	m_AttachBones = new Dictionary<string, string>();
	private Dictionary<string, Vector3>	m_AttachPosition = new Dictionary<string, Vector3>();
	private Dictionary<string, Vector3>	m_AttachRotation = new Dictionary<string, Vector3>();
	private bool		m_bAssetReady = false;
	
	public bool AssetReady { get { return ( m_bAssetReady ); } }
	
	public Dictionary<string, string> AttachBones { get { return ( m_AttachBones ); } }
	
	public Dictionary<string, Vector3> AttachPosition { get { return ( m_AttachPosition ); } }
	
	public Dictionary<string, Vector3> AttachRotation { get { return ( m_AttachRotation ); } }
	
	/// <summary>
	/// Example line "glow hand_R 0,0.1,0 0,90,0" gives bone "hand_R", position (0, 0.1, 0) and
	/// rotation (0, 90, 0) under the key "glow". A node name that appears twice throws on the
	/// second Add.
	/// </summary>
	public static EffectLoader LoadEffect( string strEffectRes )
	{
		EffectLoader	loader = new EffectLoader();
		foreach( string[] node in GlobalFunc.ReadRecords( "Effects/" + strEffectRes ) )
		{
			loader.m_EffectNodes.Add( node[0] );
			if( node[1] != "-" )
			{
				loader.m_AttachBones.Add( node[0], node[1] );
			}
			loader.m_AttachPosition.Add( node[0], ParseVector( node[2] ) );
			loader.m_AttachRotation.Add( node[0], ParseVector( node[3] ) );
		}
		loader.m_bAssetReady = true;
		
		return ( loader );
	}
	
	private static Vector3 ParseVector( string strVector )
	{
		// With InvariantCulture, "0.5" parses the same in any locale. Fewer than three values
		// throws, and values after the third are ignored.
		float[]	values = Array.ConvertAll( strVector.Split( ',' ), strValue => float.Parse( strValue, CultureInfo.InvariantCulture ) );
		return ( new Vector3( values[0], values[1], values[2] ) );
	}
	
	public List<GameObject> CloneEffect()
	{
		// Each node becomes a new empty GameObject named after it, in file order.
		return ( m_EffectNodes.ConvertAll( strNode => new GameObject( strNode ) ) );
	}
	
	public void ReleaseEffect()
	{
		m_EffectNodes.Clear();
		m_AttachBones.Clear();
		m_AttachPosition.Clear();
		m_AttachRotation.Clear();
		m_bAssetReady = false;
	}
}
