/*
 * Holds the scene's camera objects and hands out per-player anchors and flexible cameras by player
 * number. Player numbers are 1-based, so player 1 maps to index 0. Awake publishes this component
 * as the static instance. FlexibleCameraSetRect turns on one anchor per player and splits the
 * screen, and DestroyAllCamera tears the lists down.
 */
using UnityEngine;
using System.Collections.Generic;

public class CameraMgr : MonoBehaviour {
	
	private static CameraMgr instance = null;

	public static CameraMgr Instance
	{
		get{
			return instance;	
		}
	}
	
	
	public GameObject mainCamera;
	
	public List<GameObject> otherCameras;
	
	public List<CamBasePos> allCameraList;
	
	public List<GameObject> flexibleCamList;


	
	void Awake()
	{
		instance = this;
	}
	
	/// <summary>
	/// Player number 0 or below gives an index of -1 or less and returns null, as does a number
	/// above the list count. With three cameras, player 3 gives index 2.
	/// </summary>
	public GameObject GetFlexibleCamera( PlayerNum playerNum )
	{
		if( (int)playerNum > flexibleCamList.Count )
		{
			return null;	
		}
		
		int iIndex = (int)playerNum - 1;
		
		if( iIndex < 0 )
		{
			return null;	
		}
		
		return flexibleCamList[ iIndex ];
	}

	/// <summary>
	/// Viewport rects use Unity's bottom-left origin, so y 0.5 is the upper half: entries 0 and 1
	/// fill the top row, and 2 and 3 the bottom row. Any count other than 1 sets all four rects, so
	/// the list then needs four entries.
	/// </summary>
	public	void	FlexibleCameraSetRect( int iPlayerCount )
	{
		for( int i = 0; i < allCameraList.Count; i++ )
		{
			allCameraList[i].gameObject.SetActive( false );	
		}

		for( int i = 0; i < iPlayerCount; i++ )
		{
			allCameraList[i].gameObject.SetActive( true );
		}

		if( iPlayerCount == 1 )
		{
			Rect		rectSize = new Rect( 0f, 0f, 1f, 1f );
			Camera		playerCamera = allCameraList[0].ownFlexibleCam.GetComponent<Camera>();
			
			playerCamera.rect = rectSize;
		}
		else
		{
			Rect		rectSize = new Rect( 0f, 0.5f, 0.5f, 0.5f );
			Camera		playerCamera = allCameraList[0].ownFlexibleCam.GetComponent<Camera>();
			
			playerCamera.rect = rectSize;

			rectSize = new Rect( 0.5f, 0.5f, 0.5f, 0.5f );
			playerCamera = allCameraList[1].ownFlexibleCam.GetComponent<Camera>();
			
			playerCamera.rect = rectSize;
			
			rectSize = new Rect( 0f, 0f, 0.5f, 0.5f );
			playerCamera = allCameraList[2].ownFlexibleCam.GetComponent<Camera>();
			
			playerCamera.rect = rectSize;

			rectSize = new Rect( 0.5f, 0f, 0.5f, 0.5f );
			playerCamera = allCameraList[3].ownFlexibleCam.GetComponent<Camera>();
			
			playerCamera.rect = rectSize;
		}	
	}

	public CamBasePos  GetCamBasePos( PlayerNum playerNum )
	{
		int iIndex = (int)playerNum - 1;

		if( iIndex < 0 )
		{
			return null;	
		}

		if( allCameraList.Count < iIndex + 1 )
		{
			return null;
		}

		return allCameraList[ iIndex ];
	}
	
	
	public void DestroyAllCamera()
	{
		for( int i = 0; i < otherCameras.Count; i++ )
		{
			Destroy( otherCameras[i] );	
		}
		
		otherCameras.Clear();

		for( int i = 0; i < flexibleCamList.Count; i++ )
		{
			Destroy( flexibleCamList[i] );	
		}
		
		flexibleCamList.Clear();

		// These entries are CamBasePos components, so Destroy removes the components and leaves
		// their GameObjects in place.
		for( int i = 0; i < allCameraList.Count; i++ )
		{
			Destroy( allCameraList[i] );	
		}
		
		allCameraList.Clear();
	}
}
