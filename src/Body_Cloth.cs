/*
 * Wraps one clothing resource loaded through ClothesLoader. CreateBody clones its skinned mesh
 * nodes and records the original material of each node whose material name ends in "_skin_body" or
 * "_skin_leg", keyed by node name. The Change methods put a given material on the matching nodes,
 * and the Revert methods put the recorded originals back. DestroyBody restores the originals
 * before destroying each node's GameObject. ReleaseBody hands the loader back and clears it, so
 * BodyReady and CreateBody can no longer reach it afterwards.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class Body_Cloth : BodyFigure
{
	private ClothesLoader	m_ClothBodyLoader;
	/// <summary>
	/// Null until CreateBody runs and null again after DestroyBody; the surface Change and Revert
	/// loops dereference it, so they need a created body.
	/// </summary>
	private List<SkinnedMeshRenderer>	m_ClothBodyNodes;
	
	/// <summary>
	/// Both maps hold each node's material as cloned, keyed by node name; the Revert methods and
	/// DestroyBody restore from them.
	/// </summary>
	private Dictionary<string, Material>	m_ClothBodySkins = new Dictionary<string, Material>();
	private Dictionary<string, Material>	m_ClothLegSkins = new Dictionary<string, Material>();
	
	public Body_Cloth( int nFigureID, StaticData.EItemType eBodyType, string strBodyRes ) : base( nFigureID, eBodyType, strBodyRes )
	{
		m_ClothBodyLoader = ClothesLoader.LoadClothes( strBodyRes );
	}
	
	public override bool BodyReady{ get { return ( m_ClothBodyLoader.AssetReady ); } }
	
	public List<SkinnedMeshRenderer> ClothBodyNodes { get { return ( m_ClothBodyNodes ); } }
	
	/// <summary>
	/// Returns null when the loader has no bone list for this node's name.
	/// </summary>
	public string[] GetBindBoneNames( SkinnedMeshRenderer clothBodyNode )
	{
		if( m_ClothBodyLoader.BindBones.ContainsKey( clothBodyNode.name ) )
		{
			return ( m_ClothBodyLoader.BindBones[clothBodyNode.name] );
		}
		
		return ( null );
	}
	
	public void ChangeBodySurface( Material surfaceMaterial )
	{
		if( surfaceMaterial != null )
		{
			for( int i = 0; i < m_ClothBodyNodes.Count; ++i )
			{
				SkinnedMeshRenderer	node = m_ClothBodyNodes[i];
				if( m_ClothBodySkins.ContainsKey( node.name ) )
				{
					ChangeNodeSkin( node, surfaceMaterial );
				}
			}
		}
	}
	
	public void ChangeLegSurface( Material surfaceMaterial )
	{
		if( surfaceMaterial != null )
		{
			for( int i = 0; i < m_ClothBodyNodes.Count; ++i )
			{
				SkinnedMeshRenderer	node = m_ClothBodyNodes[i];
				if( m_ClothLegSkins.ContainsKey( node.name ) )
				{
					ChangeNodeSkin( node, surfaceMaterial );
				}
			}
		}
	}
	
	public void RevertBodySurface()
	{
		for( int i = 0; i < m_ClothBodyNodes.Count; ++i )
		{
			SkinnedMeshRenderer	node = m_ClothBodyNodes[i];
			if( m_ClothBodySkins.ContainsKey( node.name ) )
			{
				ChangeNodeSkin( node, m_ClothBodySkins[node.name] );
			}
		}
	}
	
	public void RevertLegSurface()
	{
		for( int i = 0; i < m_ClothBodyNodes.Count; ++i )
		{
			SkinnedMeshRenderer	node = m_ClothBodyNodes[i];
			if( m_ClothLegSkins.ContainsKey( node.name ) )
			{
				ChangeNodeSkin( node, m_ClothLegSkins[node.name] );
			}
		}
	}
	
	/// <summary>
	/// Compares by material name, so a different Material instance with the same name as the
	/// current one is not assigned.
	/// </summary>
	private void ChangeNodeSkin( SkinnedMeshRenderer clothBodyNode, Material skinMaterial )
	{
		if( clothBodyNode.sharedMaterial.name != skinMaterial.name )
		{
			clothBodyNode.sharedMaterial = skinMaterial;
		}
	}
	
	protected override void CreateBody()
	{
		m_ClothBodyNodes = m_ClothBodyLoader.CloneClothes();
		for( int i = 0; i < m_ClothBodyNodes.Count; ++i )
		{
			SkinnedMeshRenderer	node = m_ClothBodyNodes[i];
			Material activeSkin = node.sharedMaterial;
			if( activeSkin != null )
			{
				// Example: a node cloned with "shirt_skin_body" goes into the body map, one with
				// "arm_skin_leg" into the leg map, and any other name into neither, so surface
				// swaps never touch it. Dictionary.Add throws if two matching nodes share a name.
				if( activeSkin.name.EndsWith( "_skin_body" ) )
				{
					m_ClothBodySkins.Add( node.name, activeSkin );
				}
				else if( activeSkin.name.EndsWith( "_skin_leg" ) )
				{
					m_ClothLegSkins.Add( node.name, activeSkin );
				}
			}
		}
	}
	
	protected override void DestroyBody()
	{
		if( m_ClothBodyNodes != null )
		{
			while( m_ClothBodyNodes.Count > 0 )
			{
				SkinnedMeshRenderer node = m_ClothBodyNodes[0];
				// Each node leaves the list and gets its recorded material back before its
				// GameObject is destroyed.
				m_ClothBodyNodes.RemoveAt( 0 );
				
				if( m_ClothBodySkins.ContainsKey( node.name ) )
				{
					ChangeNodeSkin( node, m_ClothBodySkins[node.name] );
					m_ClothBodySkins.Remove( node.name );
				}
				else if( m_ClothLegSkins.ContainsKey( node.name ) )
				{
					ChangeNodeSkin( node, m_ClothLegSkins[node.name] );
					m_ClothLegSkins.Remove( node.name );
				}
				
				UnityEngine.Object.Destroy( node.gameObject );
			}
			
			m_ClothBodyNodes = null;
		}
	}
	
	protected override void ReleaseBody()
	{
		m_ClothBodyLoader.ReleaseClothes();
		m_ClothBodyLoader = null;
	}
}
