using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Reads Resources/Clothes/<name>: one node a line, "node material bone,bone,…", where "-" is no
/// material, or no bones for a node without a mesh.
/// </summary>
public class ClothesLoader
{
	private List<string[]>	m_ClothesNodes;
	private Dictionary<string, string[]>	m_BindBones = new Dictionary<string, string[]>();
	private Dictionary<string, Material>	m_Materials = new Dictionary<string, Material>();
	private bool		m_bAssetReady = false;
	
	public bool AssetReady { get { return ( m_bAssetReady ); } }
	
	public Dictionary<string, string[]> BindBones { get { return ( m_BindBones ); } }
	
	public static ClothesLoader LoadClothes( string strClothesRes )
	{
		ClothesLoader	loader = new ClothesLoader();
		loader.m_ClothesNodes = GlobalFunc.ReadRecords( "Clothes/" + strClothesRes );
		foreach( string[] node in loader.m_ClothesNodes )
		{
			// One material instance for each material name.
			if( node[1] != "-" && !loader.m_Materials.ContainsKey( node[1] ) )
			{
				Material	material = new Material();
				material.name = node[1];
				loader.m_Materials.Add( node[1], material );
			}
			if( node[2] != "-" )
			{
				loader.m_BindBones[node[0]] = node[2].Split( ',' );
			}
		}
		loader.m_bAssetReady = true;
		
		return ( loader );
	}
	
	public List<SkinnedMeshRenderer> CloneClothes()
	{
		List<SkinnedMeshRenderer>	clothesNodes = new List<SkinnedMeshRenderer>();
		foreach( string[] node in m_ClothesNodes )
		{
			GameObject	nodeObject = new GameObject( node[0] );
			// As on an imported model; it plays the figure's idle animation.
			nodeObject.AddComponent<Animation>();
			SkinnedMeshRenderer	renderer = nodeObject.AddComponent<SkinnedMeshRenderer>();
			renderer.sharedMaterial = ( node[1] != "-" ) ? m_Materials[node[1]] : null;
			renderer.sharedMesh = ( node[2] != "-" ) ? new Mesh() : null;
			clothesNodes.Add( renderer );
		}
		
		return ( clothesNodes );
	}
	
	public void ReleaseClothes()
	{
		m_ClothesNodes = null;
		m_BindBones.Clear();
		m_Materials.Clear();
		m_bAssetReady = false;
	}
}
