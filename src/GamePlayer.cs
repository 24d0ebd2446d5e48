/*
 * Assembles and drives one player character. The static factories build a root GameObject that
 * survives scene loads and wire PlayerAttr, PlayerFitting, PlayerBody, PlayerAni and PlayerPivot
 * into this component. CreatePlayerPhysic then builds the visible body by walking every item type
 * through PlayerFitting and PlayerBody, and afterwards moves the character to a render layer. The
 * UI camera methods add child cameras that draw only one layer into a screen rectangle.
 * SetGamePlayerLayer switches the layer and turns light-probe use on or off on every renderer.
 * Title, emoji, trail effect and a click collider are attached on request.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.EventSystems;


public class GamePlayer : MonoBehaviour, IPointerClickHandler
{
	/// <summary>
	/// Set only by CreateMainPlayerLogic; the public CreatePlayerPhysic compares other players'
	/// RoleId against it.
	/// </summary>
	private static GamePlayer m_MainPlayer;
	
	/// <summary>
	/// Reset to Player at the start of body creation and updated by each SetGamePlayerLayer call.
	/// </summary>
	[HideInInspector]
	public EGameLayer m_CurrentPlayerLayer = EGameLayer.Player;

	#region privates
	private Transform		m_RoleBone;
	private PlayerFitting		m_RoleFitting;
	private PlayerPivot		m_RolePivot;
	private PlayerAni		m_RoleAni;
	private PlayerAttr		m_RoleAttr;
	private PlayerBody		m_RoleBody;
	private PlayerTitle		m_RoleTitle;//角色的头顶信息
	private PlayerEmoji		m_RoleEmoji;//角色的表情
	private PlayerMovementMotor	m_MovementMotor;
	
	private GameObject		m_UIFaceCamera;
	private GameObject		m_UIRoleCamera;
	
	private bool			m_bBodyCreated = false;
	
	/// <summary>
	/// Cached in Awake, which Unity runs inside AddComponent on the new active root, so the camera
	/// methods can parent to it.
	/// </summary>
	private Transform m_Transform;

    // Player Click Event.
    private Action<PlayerAttrData> m_OnClickAction = null;
    
    /// <summary>
    /// Set by the factories: true only for the player built by CreateMainPlayerLogic.
    /// </summary>
    private bool m_bMainRole = false;
    #endregion
	
	#region properties
    public static GamePlayer MainPlayer { get { return ( m_MainPlayer ); } }
	
	public GameObject UIRoleCamera{ get { return ( m_UIRoleCamera ); } }
	
	public PlayerFitting RoleFitting { get { return ( m_RoleFitting ); } }
	
	public PlayerBody RoleBody { get { return ( m_RoleBody ); } }
	
	public PlayerPivot RolePivot { get { return ( m_RolePivot ); } }
	
	public PlayerAttr PlayerAttr { get { return ( m_RoleAttr ); } }
	
	public PlayerAni RoleAni { get { return ( m_RoleAni ); } }
	
    public bool IsMainRole
	{
		get
		{
			return m_bMainRole;
		}
		set
		{
			m_bMainRole = value;
		}
	}
	
    /// <summary>
    /// 玩家的头顶信息
    /// </summary>
    public PlayerTitle RoleTitle
    {
        get
        {
            return m_RoleTitle;
        }
    }
    
    /// <summary>
    /// 玩家的表情
    /// </summary>
    public PlayerEmoji RoleEmoji
    {
        get
        {
            return m_RoleEmoji;
        }
    }

    /// <summary>
    /// 玩家等候厅特效
    /// </summary>
	public GameObject WaitRoomEffect{ get; set; }
	
	public PlayerMovementMotor MovementMotor { get { return ( m_MovementMotor ); } set { m_MovementMotor = value; } }
	
	public bool BodyCreated{ get { return ( m_bBodyCreated ); } }
	
	/// <summary>
	/// Mirrors the last value passed to EnableLightProb; the setter only stores the flag and
	/// changes no renderer.
	/// </summary>
	public bool BuseLightProb
	{
		get {return m_buseLightProb;}
		set
		{
			m_buseLightProb = value;
		}
	}
    #endregion
	
	#region methods
	/// <summary>
	/// Places the root 10000 units out on each axis, registers it as MainPlayer and adds the same
	/// components as CreatePlayerLogic. CreateEmoji must come last because it parents the emoji
	/// under RolePivot.PlayerToCamH, which needs m_RolePivot set just above.
	/// </summary>
	public static GamePlayer CreateMainPlayerLogic( PlayerAttrData attrData )
	{
		GameObject	rootObject = new GameObject( "MainPlayer" );
		UnityEngine.Object.DontDestroyOnLoad( rootObject );
		rootObject.transform.position = 10000 * Vector3.one;
		GamePlayer playerHost = rootObject.AddComponent<GamePlayer>();
		m_MainPlayer = playerHost;
		playerHost.m_bMainRole = true;
		
		PlayerAttr roleAttr = rootObject.AddComponent<PlayerAttr>();
		roleAttr.OwnerPlayer = playerHost;
		roleAttr.AttrData = attrData;
		playerHost.m_RoleAttr = roleAttr;
		
		PlayerFitting	roleFitting = rootObject.AddComponent<PlayerFitting>();
		roleFitting.AttachTo( playerHost );
		playerHost.m_RoleFitting = roleFitting;
		
		PlayerBody	roleBody = rootObject.AddComponent<PlayerBody>();
		playerHost.m_RoleBody = roleBody;
		
		PlayerAni	roleAni = rootObject.AddComponent<PlayerAni>();
		roleAni.AttachTo( playerHost );
		playerHost.m_RoleAni = roleAni;
		
		PlayerPivot	rolePivot = rootObject.AddComponent<PlayerPivot>();
		playerHost.m_RolePivot = rolePivot;
		
		playerHost.CreateEmoji();

		return ( playerHost );
	}
	
	/// <summary>
	/// Same component wiring as the main-player factory, but the root is named after attrData.Name,
	/// stays at the origin, is not registered as MainPlayer and gets no emoji.
	/// </summary>
	public static GamePlayer CreatePlayerLogic( PlayerAttrData attrData )
	{
		GameObject	rootObject = new GameObject( attrData.Name );
		UnityEngine.Object.DontDestroyOnLoad( rootObject );
		GamePlayer playerHost = rootObject.AddComponent<GamePlayer>();
		playerHost.m_bMainRole = false;
		
		PlayerAttr roleAttr = rootObject.AddComponent<PlayerAttr>();
		roleAttr.OwnerPlayer = playerHost;
		roleAttr.AttrData = attrData;
		playerHost.m_RoleAttr = roleAttr;
		
		PlayerFitting	roleFitting = rootObject.AddComponent<PlayerFitting>();
		roleFitting.AttachTo( playerHost );
		playerHost.m_RoleFitting = roleFitting;
		
		PlayerBody	roleBody = rootObject.AddComponent<PlayerBody>();
		playerHost.m_RoleBody = roleBody;
		
		PlayerAni	roleAni = rootObject.AddComponent<PlayerAni>();
		roleAni.AttachTo( playerHost );
		playerHost.m_RoleAni = roleAni;
		
		PlayerPivot	rolePivot = rootObject.AddComponent<PlayerPivot>();
		playerHost.m_RolePivot = rolePivot;

		return ( playerHost );
	}
	
	/// <summary>
	/// Walks every item type from None up to, but not including, Max; a slot with no cloth passes
	/// null to ChangeNormalInfo. The nested iterators are stepped by hand, so whatever they yield
	/// is dropped and each of their steps costs one frame. m_bBodyCreated is set only after
	/// RebuildBody finishes.
	/// </summary>
	private IEnumerator CreatePlayerPhysic( bool needPlayerTitle )
	{
		if( needPlayerTitle )
		{
			CreateTitle();//显示头部图标
		}
		m_CurrentPlayerLayer = EGameLayer.Player;
		IEnumerator	itor = null;
		StaticData.EItemType eBodyType = StaticData.EItemType.None;
		while( eBodyType < StaticData.EItemType.Max )
		{
			FigureInfo	figureInfo = null;
			StaticData.ItemStaticData clothInfo = m_RoleFitting.GetCloth( eBodyType );
			if( clothInfo != null )
			{
				figureInfo = new FigureInfo(  );
				figureInfo.m_nFigureID = clothInfo.Id;
				figureInfo.m_strFigureRes = clothInfo.ModuleName;

				StaticData.AccessoryAnimaStaticData aniInfo
					= GlobalFunc.GetStaticDataById<StaticData.AccessoryAnimaStaticData>( clothInfo.Id );
				if( aniInfo != null )
				{
					// The idle animation comes from the accessory animation data that shares the
					// cloth's Id; without that data the field keeps FigureInfo's default.
					figureInfo.m_strIdleAni = aniInfo.Animation1;
				}
			}
			
			itor = m_RoleBody.ChangeNormalInfo( eBodyType, figureInfo );
			while( itor.MoveNext() ) { yield return null; }
			
			++eBodyType;
		}
		
		itor = m_RoleBody.RebuildBody();
		while( itor.MoveNext() ) { yield return null; }
		
		m_bBodyCreated = true;
	}
	
	/// <summary>
	/// Builds the body first, then applies the layer. If this is a different GamePlayer with the
	/// same RoleId as MainPlayer, the main player is put back on the Player layer.
	/// </summary>
	public IEnumerator CreatePlayerPhysic( EGameLayer targetLayer, bool needPlayerTitle = false )
	{
		IEnumerator	itor = CreatePlayerPhysic( needPlayerTitle );
		while( itor.MoveNext() ) { yield return null; }
		SetGamePlayerLayer( targetLayer );
		
		if(MainPlayer != null && this != MainPlayer && this.PlayerAttr.AttrData.RoleId == MainPlayer.PlayerAttr.AttrData.RoleId)
		{
			MainPlayer.SetGamePlayerLayer(EGameLayer.Player);
		}
	}
	
	public IEnumerator AppendEffect( string strEffectID, string strEffectRes )
	{
		IEnumerator	itor = m_RoleBody.InstallEffect( strEffectID, strEffectRes );
		while( itor.MoveNext() ) { yield return null; }
	}
	
	public void RemoveEffect( string strEffectID )
	{
		m_RoleBody.UninstallEffect( strEffectID );
	}
	
	/// <summary>
	/// Enabling runs as a coroutine on this component, so it stops if this GameObject is destroyed
	/// or deactivated; disabling happens at once.
	/// </summary>
	public void EnableBuffs( bool flag )
	{
		if( flag )
		{
			StartCoroutine( m_RoleBody.EnableBuffs() );
		}
		else
		{
			m_RoleBody.DisableBuffs();
		}
	}
	
	public void ReplayAllAccessoryAnis()
	{
		m_RoleBody.ReplayAllAccessoryAnis();
	}
    /// <summary>
	/// 创建UI游戏角色专属摄像机
	/// </summary>
	public Camera CreateUIFaceCamera(Vector3 topLeft, Vector3 bottomRight, Camera ca)
	{
        // Uses the default CameraLevel for the near and far clip planes.
        CameraLevel camLevel = new CameraLevel(CameraLevel.Default);
		return CreateUIFaceCamera(topLeft,bottomRight,ca,camLevel);
	}

	/// <summary>
	/// 创建UI游戏角色专属摄像机
	/// </summary>
	public Camera CreateUIFaceCamera(Vector3 topLeft, Vector3 bottomRight, Camera ca,CameraLevel camLevel)
	{
		// Creates the camera only once; later calls return the existing camera and ignore the new
		// corners, source camera and clip levels.
		if (m_UIFaceCamera == null)
		{
			if (ca == null)
			{
				ca = UIManager.uimanager.UICamera;
			}
			
			// 创建角色相机物体
			m_UIFaceCamera = new GameObject("UIFaceCamera");
			
			// The rotation is built here but applied after parenting and positioning, so it acts
			// as a local rotation relative to the player root.
			Quaternion tmpQuate = m_UIFaceCamera.transform.localRotation;
			tmpQuate.eulerAngles = new Vector3(180f,0,180f);

			// 设置相机物体
           
			m_UIFaceCamera.transform.SetParent(m_Transform);

			m_UIFaceCamera.transform.localPosition = new Vector3(0, 1.55f, 1.8f);

			// Overwrites the y of the position set just above with the walking height for the
			// player's gender.
			ChangeUIFaceCameraPosY (PlayerMoveType.Walk);

			m_UIFaceCamera.transform.localRotation = tmpQuate;

			m_UIFaceCamera.transform.localScale = Vector3.zero;
			
			// 创建相机
			Camera managedCamera = m_UIFaceCamera.AddComponent<Camera>();
			
			managedCamera.clearFlags = CameraClearFlags.Nothing;
			managedCamera.depth = ca.depth;
			// Renders only the Player_UI layer and clears nothing, so it draws on top of whatever
			// is already in its rectangle.
			managedCamera.cullingMask = 1 << (int)EGameLayer.Player_UI;
            managedCamera.fieldOfView = 15f;
            managedCamera.nearClipPlane = camLevel.Level.x;
            managedCamera.farClipPlane = camLevel.Level.y;
			// 设置相机显示范围
			Vector3		ptTL = ca.WorldToScreenPoint(topLeft);
			Vector3		ptBR = ca.WorldToScreenPoint(bottomRight);
			
			// Converts the two projected corners to a viewport rectangle whose origin is the
			// bottom-left of the screen. Example: on a 1000x1000 screen, corners projecting to
			// (100, 500) and (300, 200) give x 0.1, y 0.2, width 0.2, height 0.3.
			Rect	viewportRect = new Rect(ptTL.x/Screen.width,
			                                ptBR.y/Screen.height,
			                                (ptBR.x-ptTL.x)/Screen.width,
			                                (ptTL.y-ptBR.y)/Screen.height);
			if( viewportRect != managedCamera.rect )
			{	// 设置显示范围
				managedCamera.rect = viewportRect;
			}

            // The face view turns light probes off on every renderer under the player, including
            // inactive ones.
            EnableLightProb(false);
		}
		
		return ( m_UIFaceCamera.GetComponent<Camera>( ) );
	}

	/// <summary>
	/// Idle puts the camera at a height of 1.31. Walk puts it at 1.66 for a boy and 1.55 otherwise.
	/// Any other move type leaves y unchanged. Does nothing before the face camera exists.
	/// </summary>
	void ChangeUIFaceCameraPosY(PlayerMoveType moveType)
	{
		if (m_UIFaceCamera != null) 
		{
			Vector3 pos = m_UIFaceCamera.transform.localPosition;
			
			if (moveType == PlayerMoveType.Idle) 
			{
				pos.y = 1.31f;
			}
			else if (moveType == PlayerMoveType.Walk )
			{
				pos.y = (PlayerAttr.AttrData.IsBoy () == true) ? 1.66f : 1.55f;
			}
			
			m_UIFaceCamera.transform.localPosition = pos;
		}
	}
	/// <summary>
	/// 创建UI专属摄像机
	/// </summary>
	public Camera CreateUIRoleCamera(Vector3 topLeft, Vector3 bottomRight, Camera ca, EGameLayer layer = EGameLayer.Player_UI)
	{
        // The layer is applied on every call, even when the camera already exists and the rest of
        // the method is skipped.
        CameraLevel camLevel = new CameraLevel(CameraLevel.Default);
		// 将角色设置为 专属摄像机项目 层
		SetGamePlayerLayer( layer );
		
		if( m_UIRoleCamera == null )
		{
			if( ca == null )
			{
				ca = UIManager.GetUICamera( );
			}
			
			// 创建角色相机物体
			m_UIRoleCamera = new GameObject("UIBodyCamera");
			m_UIRoleCamera.transform.SetParent( m_Transform );

			if(this.PlayerAttr.AttrData.IsBoy())
				m_UIRoleCamera.transform.localPosition = new Vector3( 0, 1.90f, 7.6f );
			else
				m_UIRoleCamera.transform.localPosition = new Vector3( 0, 1.83f, 7.3f );

			m_UIRoleCamera.transform.localScale = Vector3.zero;

			ResetUIRoleCameraRotation(  );
			
			// 创建相机
			Camera managedCamera = m_UIRoleCamera.AddComponent<Camera>();
			
			managedCamera.clearFlags = CameraClearFlags.Nothing;
			// One above the source camera's depth, so it renders after that camera.
			managedCamera.depth = ca.depth + 1;
			
			// 设置相机[渲染层]
			managedCamera.cullingMask = 1 << (int)layer;

            //修改相机参数
            managedCamera.fieldOfView = 16;
			
            managedCamera.nearClipPlane = camLevel.Level.x;
            managedCamera.farClipPlane = camLevel.Level.y;
			// 设置相机显示范围
			Vector3		ptTL = ca.WorldToScreenPoint( topLeft );
			Vector3		ptBR = ca.WorldToScreenPoint( bottomRight );
			
			Rect	viewportRect = new Rect(ptTL.x/Screen.width,
			                                ptBR.y/Screen.height,
			                                (ptBR.x-ptTL.x)/Screen.width,
			                                (ptTL.y-ptBR.y)/Screen.height);
			if( viewportRect != managedCamera.rect )
			{	// 设置显示范围
				managedCamera.rect = viewportRect;
			}

            EnableLightProb(false);
		}
		
		return ( UIRoleCamera.GetComponent<Camera>( ) );
	}
	
	/// <summary>
	/// Overwrites all three local Euler angles, so the camera returns to the same tilt whatever
	/// rotation it had before.
	/// </summary>
	public void ResetUIRoleCameraRotation()
	{
		if( m_UIRoleCamera != null )
		{
			Quaternion	rQuat = m_UIRoleCamera.transform.localRotation;
			Vector3	vecEulerAngles = rQuat.eulerAngles;

            vecEulerAngles.x = 172.5f;
            vecEulerAngles.y = 0;
			vecEulerAngles.z = 180.0f;
			
			rQuat.eulerAngles = vecEulerAngles;
			m_UIRoleCamera.transform.localRotation = rQuat;
		}
	}
	//UI专属摄像机和主摄像机开关时是否对对角色进行处理
	bool m_buseLightProb = true;
	/// <summary>
	/// Searches with includeInactive set to true, so renderers that are hidden now keep the setting
	/// when they are shown.
	/// </summary>
	private void EnableLightProb( bool bEnable )
	{
		Renderer[]	rendererComponents = gameObject.GetComponentsInChildren<Renderer>( true );
		foreach( Renderer renderer in rendererComponents )
		{
			renderer.useLightProbes = bEnable;
		}
		m_buseLightProb = bEnable;
	}

	// 销毁UI相机
	public void DestroyUIFaceCamera(  )
	{
		// Light probes are turned back on before the camera object is destroyed.
		if( m_UIFaceCamera != null )
		{
            EnableLightProb(true);
			UnityEngine.Object.Destroy( m_UIFaceCamera );
			m_UIFaceCamera = null;
		}
	}
    /// <summary>
    /// Player_UI turns light probes off and Player turns them on. Any other layer is logged as an
    /// error, still applied, and leaves probes off. The fourth argument to GlobalFunc.SetLayer
    /// differs per branch.
    /// </summary>
    public void SetGamePlayerLayer(EGameLayer targetLayer )
    {
        if (targetLayer == EGameLayer.Player_UI)
        {
            GlobalFunc.SetLayer(gameObject, targetLayer, true, EGameLayer.Player);
            EnableLightProb(false);
        }
        else if (targetLayer == EGameLayer.Player)
        {
            GlobalFunc.SetLayer(gameObject, targetLayer, true, EGameLayer.Player_UI);
            EnableLightProb(true);
        }
        else
        {
            Debug.LogError("targetLayer is error:" + targetLayer);
            GlobalFunc.SetLayer(gameObject, targetLayer, true, EGameLayer.Default);
            EnableLightProb(false);
        }
        m_CurrentPlayerLayer = targetLayer;
    }
	// 销毁UI相机
	public void DestroyUIRoleCamera()
	{
		// After the camera is destroyed, the player returns to the Player layer, which already
		// re-enables light probes.
		if( m_UIRoleCamera != null )
		{
			UnityEngine.Object.Destroy( m_UIRoleCamera );
			m_UIRoleCamera = null;
		
			SetGamePlayerLayer( EGameLayer.Player );

            EnableLightProb(true);
		}
	}
	
	/// <summary>
	/// Unity's overloaded null check also treats an already destroyed player as null here.
	/// </summary>
	public static void DestoryGamePlayer( GamePlayer player )
	{
		if( player != null )
		{
			UnityEngine.Object.Destroy( player.gameObject );
		}
	}
	
	/// <summary>
	/// The title is detached first because Object.Destroy takes effect only at the end of the
	/// frame; until then it would still hang under the pivot node.
	/// </summary>
	public void DestroyPlayerTitle()
	{
		if( m_RoleTitle != null )
		{
			GameObject	titleObject = m_RoleTitle.gameObject;
			m_RoleTitle = null;
			titleObject.transform.SetParent( null );
			UnityEngine.Object.Destroy( titleObject );
		}
	}
	
	/// <summary>
	/// 增加        飘带特效
	/// </summary>
	private string		m_strTrailEffect = string.Empty;
	
	/// <summary>
	/// The trail name serves as both the effect ID and the resource, so RmvTrailEffect can remove
	/// it by the same string. Without right-finger jewelry that has hand-effect data, the default
	/// name is used.
	/// </summary>
	public IEnumerator AddTrailEffect()
	{
		m_strTrailEffect = "hands_effect01";
		StaticData.ItemStaticData	rightfingerInfo = m_RoleFitting.GetCloth( StaticData.EItemType.Jewelry_RightFinger );
		if( rightfingerInfo != null )
		{
			StaticData.HandEffectStaticData	handEffectSD
				= GlobalFunc.GetStaticDataById<StaticData.HandEffectStaticData>( rightfingerInfo.Id );
			if( handEffectSD != null )
			{
				m_strTrailEffect = handEffectSD.EffectName;
			}
		}
		
		IEnumerator	itor = AppendEffect( m_strTrailEffect, m_strTrailEffect );
		while( itor.MoveNext() ) { yield return null; }
	}
	
	/// <summary>
	/// 　移除  飘带特效
	/// </summary>
	public void RmvTrailEffect()
	{
		// Removes the effect by the name stored when it was added, then clears that name.
		RemoveEffect( m_strTrailEffect );
		m_strTrailEffect = string.Empty;
	}
	
	/// <summary>
	/// 　显示/隐藏　飘带
	/// </summary>
	public void ShowEffectTrail( bool toShow )
	{
		if( m_strTrailEffect != null )
		{
			RoleBody.VisableEffectTail( m_strTrailEffect, toShow );
		}
	}
	/// <summary>
    /// 创建玩家的头顶信息
    /// </summary>
	public void CreateTitle()
	{
		// Created once from the shared PlayerTitle prefab; later calls only refresh the existing
		// title's contents.
		if( m_RoleTitle == null )
		{
			GameObject	playerTitle = GameObject.Instantiate( CommonUI.Instance.PlayerTitle.gameObject );
			GlobalFunc.SetLayer( playerTitle, EGameLayer.Player_Title, true );
			PlayerTitle playerTitleComponent = playerTitle.GetComponent<PlayerTitle>();
			if (playerTitleComponent != null)
			{
				m_RoleTitle = playerTitleComponent;
				m_RoleTitle.OwnPlayer = this;
				// Parented under the pivot's PlayerToCamH, turned 180 degrees about Y and lifted
				// 1.9 units.
				playerTitle.transform.SetParent( RolePivot.PlayerToCamH );
				playerTitle.transform.localEulerAngles = new Vector3(0f,180f,0f);
				playerTitle.transform.localPosition = new Vector3( 0, 190.0f * 0.01f, 0 );
				
				playerTitleComponent.SetPlayerTitle();
			}
		}
		else
		{
			m_RoleTitle.SetPlayerTitle();
			
		}
	}
	/// <summary>
	/// 创建玩家的表情
	/// </summary>
	public void CreateEmoji()
	{
		// Created once; the emoji sits 0.3 units to the side and 1.71 units up, under the same
		// pivot node as the title.
		if(m_RoleEmoji == null)
		{
			GameObject playerEmoji = GameObject.Instantiate(CommonUI.Instance.PlayerEmoji);
			GlobalFunc.SetLayer( playerEmoji, EGameLayer.Player_Title, true );
            playerEmoji.name = "PlayerEmoji";
			playerEmoji.transform.SetParent(RolePivot.PlayerToCamH);
			playerEmoji.transform.localEulerAngles = new Vector3(0f, 180f, 0f);
            playerEmoji.transform.localPosition = new Vector3(-0.3f, 171f * 0.01f, 0);

			m_RoleEmoji = playerEmoji.GetComponent<PlayerEmoji>();
			m_RoleEmoji.GamePlayer = this;
		}
	}
	
	/// <summary>
	/// 创建碰撞盒
	/// </summary>
    public void CreateCollider(Action<PlayerAttrData> onClickAction)
	{
		GlobalFunc.SetLayer( gameObject, EGameLayer.ScenePlayer, false );
		CapsuleCollider collider = gameObject.GetComponent<CapsuleCollider>();
		if( collider == null )
		{
			collider = gameObject.AddComponent<CapsuleCollider>();
		}
		// A trigger capsule along the Y axis (direction 1) with radius 0.28, height 2 and centre 1
		// unit up, so it spans from the root up to 2 units above it. An existing capsule is reused
		// rather than duplicated.
		collider.isTrigger = true;
		collider.center = new Vector3( 0f, 1.0f, 0f );
		collider.radius = 0.28f;
		collider.height = 200 * 0.01f;
		collider.direction = 1;

        // Replaces any earlier handler; OnPointerClick calls it with this player's attribute data.
        m_OnClickAction = onClickAction;
	}
	
	public void DestroyCollider()
	{
		GlobalFunc.SetLayer( gameObject, EGameLayer.Default, false, EGameLayer.ScenePlayer );
		UnityEngine.Object.Destroy( gameObject.GetComponent<CapsuleCollider>() );
        m_OnClickAction = null;
	}
	
	/// <summary>
	/// Only the role camera is cleaned up here; the face camera is a child of the root, so Unity
	/// destroys it together with the root.
	/// </summary>
	private void OnDestroy()
	{
		DestroyUIRoleCamera();
	}
	
	private void Awake()
	{
		m_Transform = transform;
	}
	#endregion
    public void OnPointerClick( PointerEventData eventData )
    {
        if (m_OnClickAction != null)
        {
            m_OnClickAction(PlayerAttr.AttrData);
        }
    }
}
