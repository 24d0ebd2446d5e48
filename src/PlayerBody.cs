/*
 * Holds a player's skeleton, the figure worn in each item slot, each slot's idle animation name
 * and the effects hung on its bones. Changing a slot takes two phases: ChangeNormalInfo loads the
 * new figure into m_ChangedFigures and waits until it is ready. RebuildBody then swaps every
 * pending slot onto the skeleton and reapplies the skin and stockings materials to all clothes.
 * Effects are kept by id through InstallEffect and UninstallEffect. EnableBuffs and DisableBuffs
 * add or remove one effect for each worn figure whose id has a buff row. RebuildBody should run
 * only after each ChangeNormalInfo has finished, because it reads the idle name that
 * ChangeNormalInfo sets last.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// The player's skeleton, the figure worn in each item slot and the effects hung on the bones.
/// </summary>
public class PlayerBody : MonoBehaviour
{
	/// <summary>
	/// Stays null until the first RebuildBody, so the skeleton is built once for each body.
	/// </summary>
	private Dictionary<string, Transform>	m_Bones;
	private Dictionary<StaticData.EItemType, BodyFigure>	m_BodyFigures = new Dictionary<StaticData.EItemType, BodyFigure>();
	// Loaded by ChangeNormalInfo and swapped in by RebuildBody; null empties the slot.
	private Dictionary<StaticData.EItemType, BodyFigure>	m_ChangedFigures = new Dictionary<StaticData.EItemType, BodyFigure>();
	/// <summary>
	/// The idle animation name for each slot; null means none.
	/// </summary>
	private Dictionary<StaticData.EItemType, string>	m_IdleAnis = new Dictionary<StaticData.EItemType, string>();
	private Dictionary<string, EffectFigure>	m_Effects = new Dictionary<string, EffectFigure>();
	
	/// <summary>
	/// A null figureInfo marks the slot for emptying. The same figure id drops any pending change.
	/// Any other id loads a new figure.
	/// </summary>
	public IEnumerator ChangeNormalInfo( StaticData.EItemType eBodyType, FigureInfo figureInfo )
	{
		BodyFigure	bodyFigure = null;
		m_BodyFigures.TryGetValue( eBodyType, out bodyFigure );
		if( figureInfo == null )
		{
			m_ChangedFigures[eBodyType] = null;
		}
		else if( bodyFigure != null && bodyFigure.FigureID == figureInfo.m_nFigureID )
		{
			// The same figure stays on.
			m_ChangedFigures.Remove( eBodyType );
		}
		else
		{
			// Skin and Stockings become surface figures and every other slot becomes cloth;
			// RebuildBody casts based on this split.
			if( eBodyType == StaticData.EItemType.Skin || eBodyType == StaticData.EItemType.Stockings )
			{
				bodyFigure = new Body_Surface( figureInfo.m_nFigureID, eBodyType, figureInfo.m_strFigureRes );
			}
			else
			{
				bodyFigure = new Body_Cloth( figureInfo.m_nFigureID, eBodyType, figureInfo.m_strFigureRes );
			}
			m_ChangedFigures[eBodyType] = bodyFigure;
			// Waits one frame at a time until the figure's assets are ready.
			while( !bodyFigure.BodyReady ) { yield return null; }
		}
		m_IdleAnis[eBodyType] = ( figureInfo != null ) ? figureInfo.m_strIdleAni : null;
	}
	
	public IEnumerator RebuildBody()
	{
		GamePlayer	ownerPlayer = GetComponent<GamePlayer>();
		// Each skeleton record is "bone parent", and "-" makes the player its parent. A parent's
		// line must come before its children's, as in "spine -" then "head spine".
		if( m_Bones == null )
		{
			m_Bones = new Dictionary<string, Transform>();
			string	strSkeleton = ownerPlayer.PlayerAttr.AttrData.IsBoy() ? "Bones/boy" : "Bones/girl";
			foreach( string[] record in GlobalFunc.ReadRecords( strSkeleton ) )
			{
				Transform	bone = new GameObject( record[0] ).transform;
				bone.SetParent( ( record[1] == "-" ) ? transform : m_Bones[record[1]] );
				m_Bones.Add( record[0], bone );
			}
		}
		
		// The old figure is destroyed and released before the new one is created, so a slot never
		// holds two figures.
		foreach( KeyValuePair<StaticData.EItemType, BodyFigure> change in m_ChangedFigures )
		{
			BodyFigure	oldFigure = null;
			if( m_BodyFigures.TryGetValue( change.Key, out oldFigure ) )
			{
				oldFigure.DestroyFigure();
				oldFigure.ReleaseFigure();
				m_BodyFigures.Remove( change.Key );
			}
			if( change.Value != null )
			{
				change.Value.CreateFigure();
				m_BodyFigures.Add( change.Key, change.Value );
				Body_Cloth	clothFigure = change.Value as Body_Cloth;
				foreach( SkinnedMeshRenderer node in GetBodyNodes( change.Value ) )
				{
					node.transform.SetParent( transform );
					string[]	boneNames = ( clothFigure != null ) ? clothFigure.GetBindBoneNames( node )
						: ( ( Body_Surface )change.Value ).GetBindBoneNames( node );
					// Null means the node has no bones to bind. Any name that is not in m_Bones
					// throws.
					if( boneNames != null )
					{
						node.bones = Array.ConvertAll( boneNames, strBone => m_Bones[strBone] );
					}
					GlobalFunc.SetLayer( node.gameObject, ownerPlayer.m_CurrentPlayerLayer, true );
					// This lookup throws if ChangeNormalInfo has not yet set the slot's idle name.
					if( m_IdleAnis[change.Key] != null )
					{
						node.GetComponent<Animation>().Play( m_IdleAnis[change.Key] );
					}
				}
			}
		}
		// The list is cleared once after the loop, because removing entries inside the foreach
		// would throw.
		m_ChangedFigures.Clear();
		
		// This pass runs on every rebuild, so clothes keep following the current skin and
		// stockings. For example, removing the skin makes every cloth call RevertBodySurface.
		BodyFigure	skinFigure = null;
		BodyFigure	legFigure = null;
		m_BodyFigures.TryGetValue( StaticData.EItemType.Skin, out skinFigure );
		m_BodyFigures.TryGetValue( StaticData.EItemType.Stockings, out legFigure );
		foreach( BodyFigure bodyFigure in m_BodyFigures.Values )
		{
			Body_Cloth	clothFigure = bodyFigure as Body_Cloth;
			if( clothFigure != null )
			{
				if( skinFigure != null )
				{
					clothFigure.ChangeBodySurface( ( ( Body_Surface )skinFigure ).SurfaceBodyMaterial );
				}
				else
				{
					clothFigure.RevertBodySurface();
				}
				if( legFigure != null )
				{
					clothFigure.ChangeLegSurface( ( ( Body_Surface )legFigure ).SurfaceBodyMaterial );
				}
				else
				{
					clothFigure.RevertLegSurface();
				}
			}
		}
		// The whole rebuild happens on the coroutine's first step.
		yield break;
	}
	
	/// <summary>
	/// Cloth figures give their list of nodes, and surface figures give SurfaceBodyNode.
	/// </summary>
	private static List<SkinnedMeshRenderer> GetBodyNodes( BodyFigure bodyFigure )
	{
		Body_Cloth	clothFigure = bodyFigure as Body_Cloth;
		return ( ( clothFigure != null ) ? clothFigure.ClothBodyNodes : ( ( Body_Surface )bodyFigure ).SurfaceBodyNode );
	}
	
	/// <summary>
	/// Hangs each node on the bone that the effect names, or on the player when it names none.
	/// </summary>
	public IEnumerator InstallEffect( string strEffectID, string strEffectRes )
	{
		EffectFigure	effectFigure = EffectFigure.LoadFigure( strEffectID, strEffectRes );
		while( !effectFigure.EffectReady ) { yield return null; }
		
		effectFigure.CreateFigure();
		EGameLayer	eLayer = GetComponent<GamePlayer>().m_CurrentPlayerLayer;
		foreach( GameObject node in effectFigure.EffectNodes )
		{
			string	strBoneName = effectFigure.GetAssignBoneName( node );
			// An empty bone name hangs the node on the player itself. Any other name must already
			// be in m_Bones, which RebuildBody fills.
			node.transform.SetParent( ( strBoneName == string.Empty ) ? transform : m_Bones[strBoneName] );
			node.transform.localPosition = effectFigure.GetAssignBonePosition( node );
			node.transform.localEulerAngles = effectFigure.GetAssignBoneRotation( node );
			GlobalFunc.SetLayer( node, eLayer, true );
		}
		// Installing an id again replaces its entry.
		m_Effects[strEffectID] = effectFigure;
	}
	
	public void UninstallEffect( string strEffectID )
	{
		EffectFigure	effectFigure = null;
		if( m_Effects.TryGetValue( strEffectID, out effectFigure ) )
		{
			effectFigure.DestroyFigure();
			effectFigure.ReleaseFigure();
			m_Effects.Remove( strEffectID );
		}
	}
	
	/// <summary>
	/// Shows or hides every node of the effect; an unknown id does nothing.
	/// </summary>
	public void VisableEffectTail( string strEffectID, bool bShow )
	{
		EffectFigure	effectFigure = null;
		if( m_Effects.TryGetValue( strEffectID, out effectFigure ) )
		{
			foreach( GameObject node in effectFigure.EffectNodes )
			{
				node.SetActive( bShow );
			}
		}
	}
	
	public IEnumerator EnableBuffs()
	{
		// Iterates over a copy because m_BodyFigures can change while this coroutine waits between
		// frames.
		foreach( BodyFigure bodyFigure in new List<BodyFigure>( m_BodyFigures.Values ) )
		{
			StaticData.BuffStaticData	buffInfo = GlobalFunc.GetStaticDataById<StaticData.BuffStaticData>( bodyFigure.FigureID );
			if( buffInfo != null )
			{
				// The buff's EffectName serves as both the effect id and the resource, and the
				// inner coroutine is stepped by hand, one frame per step.
				IEnumerator	itor = InstallEffect( buffInfo.EffectName, buffInfo.EffectName );
				while( itor.MoveNext() ) { yield return null; }
			}
		}
	}
	
	public void DisableBuffs()
	{
		foreach( BodyFigure bodyFigure in m_BodyFigures.Values )
		{
			StaticData.BuffStaticData	buffInfo = GlobalFunc.GetStaticDataById<StaticData.BuffStaticData>( bodyFigure.FigureID );
			if( buffInfo != null )
			{
				UninstallEffect( buffInfo.EffectName );
			}
		}
	}
	
	/// <summary>
	/// Stop rewinds, so each idle animation plays again from its start.
	/// </summary>
	public void ReplayAllAccessoryAnis()
	{
		// Reading m_IdleAnis by key throws for a slot with no recorded idle name.
		foreach( KeyValuePair<StaticData.EItemType, BodyFigure> bodyFigure in m_BodyFigures )
		{
			if( m_IdleAnis[bodyFigure.Key] != null )
			{
				foreach( SkinnedMeshRenderer node in GetBodyNodes( bodyFigure.Value ) )
				{
					Animation	animation = node.GetComponent<Animation>();
					animation.Stop();
					animation.Play( m_IdleAnis[bodyFigure.Key] );
				}
			}
		}
	}
}
