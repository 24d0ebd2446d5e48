/*
 * Holds one effect resource loaded through EffectLoader under an ID. CreateFigure clones its
 * GameObjects and DestroyFigure destroys them; m_bBodyCreated makes a repeated call to either one
 * do nothing. The GetAssign methods look up, by a node's GameObject name, where the loader says
 * that node attaches. ReleaseFigure hands the loader back and clears it.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class EffectFigure
{
	private string		m_strEffectID = string.Empty;
	private string		m_strEffectRes = string.Empty;
	private EffectLoader	m_EffectLoader;
	private List<GameObject>	m_EffectNodes = new List<GameObject>();
	
	/// <summary>
	/// Guards CreateFigure and DestroyFigure, so nodes are cloned once per create and destroyed
	/// only after they were cloned.
	/// </summary>
	private bool		m_bBodyCreated = false;
	
	
	public EffectFigure( string strEffectID, string strEffectRes )
	{
		m_strEffectID = strEffectID;
		m_strEffectRes = strEffectRes;
		
		m_EffectLoader = EffectLoader.LoadEffect( strEffectRes );
	}
	
	public string EffectID { get { return ( m_strEffectID ); } }
	
	public string EffectRes { get { return ( m_strEffectRes ); } }
	
	public bool EffectReady { get { return ( m_EffectLoader.AssetReady ); } }
	
	public List<GameObject> EffectNodes { get { return ( m_EffectNodes ); } }
	
	//////////////////////////////////////////////////////////////////////////
	//static functions
	
	
	public static EffectFigure LoadFigure( string strEffectID, string strEffectRes )
	{
		EffectFigure	effectFigure = new EffectFigure( strEffectID, strEffectRes );
		return ( effectFigure );
	}
	
	public void CreateFigure()
	{
		if( !m_bBodyCreated )
		{
			m_bBodyCreated = true;
			
			// Replaces the empty list from the field initializer with the loader's clones.
			m_EffectNodes = m_EffectLoader.CloneEffect();
		}
	}
	
	public void DestroyFigure()
	{
		if( m_bBodyCreated )
		{
			while( m_EffectNodes.Count > 0 )
			{
				GameObject node = m_EffectNodes[0];
				m_EffectNodes.RemoveAt( 0 );
				
				UnityEngine.Object.Destroy( node );
			}
			
			m_bBodyCreated = false;
		}
	}
	
	public void ReleaseFigure()
	{
		m_EffectLoader.ReleaseEffect();
		m_EffectLoader = null;
	}
	
	/// <summary>
	/// Returns string.Empty when the node's name has no attach-bone entry. The position and
	/// rotation lookups below fall back to Vector3.zero the same way.
	/// </summary>
	public string GetAssignBoneName( GameObject accessoryBodyNode )
	{
		string	strBoneName = string.Empty;
		if( m_EffectLoader.AttachBones.ContainsKey( accessoryBodyNode.name ) )
		{
			strBoneName = m_EffectLoader.AttachBones[accessoryBodyNode.name];
		}
		
		return ( strBoneName );
	}
	
	public Vector3 GetAssignBonePosition( GameObject accessoryBodyNode )
	{
		Vector3	vectorPos = Vector3.zero;
		if( m_EffectLoader.AttachPosition.ContainsKey( accessoryBodyNode.name ) )
		{
			vectorPos = m_EffectLoader.AttachPosition[accessoryBodyNode.name];
		}
		
		return ( vectorPos );
	}
	
	public Vector3 GetAssignBoneRotation( GameObject accessoryBodyNode )
	{
		Vector3	vectorRot = Vector3.zero;
		if( m_EffectLoader.AttachRotation.ContainsKey( accessoryBodyNode.name ) )
		{
			vectorRot = m_EffectLoader.AttachRotation[accessoryBodyNode.name];
		}
		
		return ( vectorRot );
	}
}
