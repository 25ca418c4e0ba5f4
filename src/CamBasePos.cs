/*
 * Moves an anchor object after one player's rider or runner and turns it to face that target, with
 * a small roll, while the race is in its riding state. InitCamBasePos must run first. It fetches
 * the player's race data and gives the shared FlexibleCam to both the rider and the runner
 * controller, and LateUpdate reads the race manager it stores. SetTarget then chooses which body
 * to follow and snaps the anchor onto it. SetJumpCam and SetDamping let other code change the
 * field of view and how fast the position catches up.
 */
using UnityEngine;

public class CamBasePos : MonoBehaviour {
	
	public 	float Angle;
	
	private DownHillRider downHillRider;
	private GameObject targetObject;
	private PlayerRaceData playerData;
	
	public FlexibleCam	ownFlexibleCam = null;
	
	private RiderControll riderSteve = null;
	private RunnerControll runnerSteve = null;
	
	private	Rigidbody targetRigidBody;

	public 	float	zRotationVal = 0f;
	public	float	smooth = 0.3f;
	private float	fCamLerfTerm;

	private float	damping = 5.0f;
	private float	fCamLerfTermRotation;
	
	private bool	smoothRotation = true;
	private float	rotationDamping = 5.0f;

	public	bool	bIsJumpCam = false;
	
	/// <summary>
	/// Stores the race manager singleton and both of this player's controllers. It must run before
	/// the first LateUpdate, which reads downHillRider.
	/// </summary>
	public void InitCamBasePos( PlayerNum playerNum )
	{
		downHillRider = DownHillRider.Instance;
		
		playerData = downHillRider.GetPlayerData( playerNum );
		
		riderSteve = playerData.GetRider.gameObject.GetComponent<RiderControll>();
		riderSteve.Set_FlexiblCamera ( ownFlexibleCam );
		
		runnerSteve = playerData.GetRunner.gameObject.GetComponent<RunnerControll>();
		runnerSteve.flexibleCam = ownFlexibleCam;
	}
	
	/// <summary>
	/// A mode other than RideBike or CarryBike keeps the previous target. The snap to the target's
	/// position means smoothing starts with no catch-up gap.
	/// </summary>
	public void SetTarget( RideMode riderMode )
	{		
		if( riderMode == RideMode.RideBike )
		{
			targetObject = riderSteve.gameObject;	
		}
		else if( riderMode == RideMode.CarryBike )
		{
			targetObject = runnerSteve.gameObject;	
		}

		targetRigidBody = targetObject.GetComponent<Rigidbody>();
		transform.position = targetObject.transform.position;
	}

	/// <summary>
	/// Runs after Update, so the camera reads positions that have already moved this frame. During
	/// the start and ending states the anchor stays where it is.
	/// </summary>
	void LateUpdate() 
	{
		if( downHillRider.Check_RacingState( RacingState.Racing_Ending ) || 
		    downHillRider.Check_RacingState( RacingState.Racing_Start ) )
		{
			return;	
		}
		
		SmoothCam();
	}

	/// <summary>
	/// This is the fraction of the remaining gap closed per frame. At 60 fps with damping 5, 0.0167
	/// × 5 ≈ 0.083, so the camera covers about 8% of the distance. The clamp keeps the value at or
	/// below 0.9 when frames are long or damping is large.
	/// </summary>
	private float CameraLerfTerm
	{
		get{			
			return Mathf.Clamp( Time.smoothDeltaTime * damping, 0f, 0.9f );
		}
	}
	
	private void SmoothCam()
    { 
		if( downHillRider.Check_RacingState( RacingState.Raicng_Riding ) == false )
		{
			return;	
		}
			
		Vector3	v3CamPos = targetRigidBody.transform.TransformPoint( 0.0f, 0.0f, 0.0f );
		
		fCamLerfTerm = CameraLerfTerm;
		
		var myTransform = gameObject.transform;		
		myTransform.position = Vector3.Lerp( myTransform.position, v3CamPos, fCamLerfTerm);

        // Only the z offset is kept for the distance test, so rotation updates only when camera
        // and target are more than 0.05 apart along z.
        Vector3	v3LookAtPos = targetRigidBody.transform.position - myTransform.position;
		v3LookAtPos.x = 0f;
		v3LookAtPos.y = 0f;

		if ( smoothRotation && v3LookAtPos.magnitude > 0.05f )
        {			
			Quaternion	wantedRotation = Quaternion.LookRotation( 
		                                       targetRigidBody.transform.position - myTransform.position, 
		                                       targetRigidBody.transform.up
												); 
			if( bIsJumpCam == true )
			{
				fCamLerfTerm = 0.9f;
			}

			// Unlike the position term, the slerp factor is not clamped. At 60 fps with
			// rotationDamping 5 it is about 0.083.
			fCamLerfTermRotation = Time.smoothDeltaTime * rotationDamping;
				
			myTransform.rotation = Quaternion.Slerp( myTransform.rotation, wantedRotation, fCamLerfTermRotation );
			
			#region Z Rotation
			float	fCurHorizon = 0f;
			
			if( fCurHorizon > 0f )
			{
				zRotationVal += Time.fixedDeltaTime;
				
				if( zRotationVal > 1f )
				{
					zRotationVal = 1f;
				}				
			}
			else if( fCurHorizon < 0f )
			{
				zRotationVal -= Time.fixedDeltaTime;
				
				if( zRotationVal < -1f )
				{
					zRotationVal = -1f;
				}				
			}		
			else
			{
				if( zRotationVal > 0f )
				{
					zRotationVal -= Time.fixedDeltaTime;

					if( zRotationVal < 0f )
					{
						zRotationVal = 0f;
					}
				}
				else if( zRotationVal < 0f )
				{
					zRotationVal += Time.fixedDeltaTime;

					if( zRotationVal > 0f )
					{
						zRotationVal = 0f;
					}
				}
			}

			// The roll comes from the size of zRotationVal. With zRotationVal 0.5 on the ground,
			// GetZAngle returns Lerp(0, 7, 0.5) = 3.5 degrees.
			bool	bIsGround = CheckGround();
			float 	fAbsRotationVal = Mathf.Abs( zRotationVal );
			float	fCalcZ = GetZAngle( fAbsRotationVal, bIsGround ); 
			
			if( bIsJumpCam == false )
			{
				myTransform.rotation = Quaternion.Euler( 
				                                myTransform.eulerAngles.x, 
				                                myTransform.eulerAngles.y, 
				                                fCalcZ
				                                );				
			}

			myTransform.rotation = Quaternion.Euler( 
											myTransform.eulerAngles.x, 
											myTransform.eulerAngles.y, 
											fCalcZ
											);

			#endregion Z Rotation
			
		}
	}
	#region HORIZON_CHECK
	
	/// <summary>
	/// Asks the controller that matches the player's current ride mode whether it touches the
	/// ground.
	/// </summary>
	private bool CheckGround()
	{
		if( playerData.Check_RiderState ( RideMode.RideBike ) == true )
		{
			return riderSteve.Check_IsGround();
		}
		
		return runnerSteve.Check_IsGround();
	}
	
	/// <summary>
	/// Returns a roll between 0 and 7 degrees when zRotationVal is positive and the target is
	/// grounded, and between 0 and -7 when it is negative and airborne. Every other case returns 0.
	/// </summary>
	private float GetZAngle( float fAbsRotationVal, bool bIsGround )
	{
		if( zRotationVal > 0f && bIsGround == true )
		{
			return Mathf.Lerp( 0f, 7f, fAbsRotationVal );
		}
		else if( zRotationVal < 0f && bIsGround == false )
		{
			return Mathf.Lerp( 0f, -7f, fAbsRotationVal );
		}
		
		return 0f;
	}
	#endregion HORIZON_CHECK
	
	/// <summary>
	/// The jump camera sets FlexibleCam's wanted field of view to 45, and leaving it sets 25.
	/// </summary>
	public	void	SetJumpCam( bool bJumpCam )
	{
		bIsJumpCam = bJumpCam;
		
		if( bIsJumpCam == true )
		{
			ownFlexibleCam.SetWantedFiledOfView( 45f );
		}
		else
		{				
			ownFlexibleCam.SetWantedFiledOfView( 25f );
		}
	}

	public void SetDamping( float fDamping )
	{
		damping = fDamping;
	}
}
