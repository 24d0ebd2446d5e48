/*
 * Wraps one surface resource loaded through ClothesLoader. On CreateBody it keeps only the cloned
 * skinned nodes that have both a material and a mesh, and destroys the rest. The first material
 * found becomes the single surface material exposed to callers. DestroyBody destroys the kept
 * nodes and clears that material, and ReleaseBody hands the loader back.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class Body_Surface : BodyFigure
{
	private ClothesLoader	m_SurfaceBodyLoader;
	private List<SkinnedMeshRenderer>	m_SurfaceBodyNodes = new List<SkinnedMeshRenderer>();
	private Material		m_SurfaceBodySkin;
	
	public Body_Surface( int nFigureID, StaticData.EItemType eBodyType, string strBodyRes ) : base( nFigureID, eBodyType, strBodyRes )
	{
		m_SurfaceBodyLoader = ClothesLoader.LoadClothes( strBodyRes );
	}
	
	public override bool BodyReady{ get { return ( m_SurfaceBodyLoader.AssetReady ); } }
	
	public List<SkinnedMeshRenderer> SurfaceBodyNode { get { return ( m_SurfaceBodyNodes ); } }
	
	public Material SurfaceBodyMaterial { get { return ( m_SurfaceBodySkin ); } }
	
	public string[] GetBindBoneNames( SkinnedMeshRenderer surfaceBodyNode )
	{
		if( m_SurfaceBodyLoader.BindBones.ContainsKey( surfaceBodyNode.name ) )
		{
			return ( m_SurfaceBodyLoader.BindBones[surfaceBodyNode.name] );
		}
		
		return ( null );
	}
	
	protected override void CreateBody()
	{
		// Clears the kept list but not m_SurfaceBodySkin, so a second CreateBody without
		// DestroyBody compares against the previous material.
		m_SurfaceBodyNodes.Clear();
		List<SkinnedMeshRenderer>	clothBodyNodes = m_SurfaceBodyLoader.CloneClothes();
		// Nodes with no material are destroyed.
		for( ; clothBodyNodes.Count > 0; )
		{
			SkinnedMeshRenderer	node = clothBodyNodes[0];
			clothBodyNodes.RemoveAt( 0 );
			if( node.sharedMaterial != null )
			{
				if( m_SurfaceBodySkin != null )
				{
					// A node with a different material only triggers the error log; it is still
					// kept if it has a mesh.
					if( m_SurfaceBodySkin != node.sharedMaterial )
					{
						Debug.LogError( "More than one material exist in a surface body: " + BodyRes );
					}
				}
				else
				{
					m_SurfaceBodySkin = node.sharedMaterial;
				}
				
				if( node.sharedMesh != null )
				{
					m_SurfaceBodyNodes.Add( node );
				}
				else
				{
					UnityEngine.Object.Destroy( node.gameObject );
				}
			}
			else
			{
				UnityEngine.Object.Destroy( node.gameObject );
			}
		}
	}
	
	protected override void DestroyBody()
	{
		m_SurfaceBodySkin = null;
		
		while( m_SurfaceBodyNodes.Count > 0 )
		{
			SkinnedMeshRenderer node = m_SurfaceBodyNodes[0];
			m_SurfaceBodyNodes.RemoveAt( 0 );
			
			UnityEngine.Object.Destroy( node.gameObject );
		}
	}
	
	protected override void ReleaseBody()
	{
		m_SurfaceBodyLoader.ReleaseClothes();
		m_SurfaceBodyLoader = null;
	}
}
