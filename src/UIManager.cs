/*
 * On Awake, registers itself as the static instance and creates a child UICamera. GetUICamera
 * reads that camera, so a UIManager must have awakened before it is called.
 */
using UnityEngine;

public class UIManager : MonoBehaviour
{
	private static UIManager	m_UIManager;
	
	private Camera		m_UICamera;
	
	public static UIManager uimanager { get { return ( m_UIManager ); } }
	
	public Camera UICamera { get { return ( m_UICamera ); } }
	
	public static Camera GetUICamera()
	{
		return ( m_UIManager.m_UICamera );
	}
	
	private void Awake()
	{
		m_UIManager = this;
		GameObject	cameraObject = new GameObject( "UICamera" );
		cameraObject.transform.SetParent( transform );
		m_UICamera = cameraObject.AddComponent<Camera>();
		m_UICamera.orthographicSize = 1f;
		// Depth 1 draws this camera after cameras at the default depth of 0.
		m_UICamera.depth = 1f;
	}
}
