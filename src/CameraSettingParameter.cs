/*
 * Holds camera tuning values as an asset: an initial camera angle, a cast-point camera height and
 * starting X angle, and a bit mask of camera types. Read-only properties expose the nested values,
 * and IsFishLookCamera tests the mask.
 */
using UnityEngine;
using System;

public class CameraSettingParameter : ScriptableObject {
	[Serializable]
	private class CommonCameraParameter
	{
		[Header( "初期のカメラ位置" )]
		public float m_InitCameraAngle;
		[Header( "カメラによる魚の大きさのマスク" )]
		[EnumMaskAttribute]
		public StageCameraManager.CameraType m_LookFishCameraMask;
	}

	[Serializable]
	private class CastPointCameraParameter
	{
		[Header( "カメラのY軸位置" )]
		public float m_PosY;
		[Header( "カメラのX軸の初期角度" )]
		public float m_InitAngleX;
	}

	[Header( "/---------カメラの共通パラメーター----------/" )]
	[SerializeField]
	private CommonCameraParameter m_CommonCameraParameter;
	[Header( "/---------キャストポイントカメラのパラメーター----------/" )]
	[SerializeField]
	private CastPointCameraParameter m_CastPointCameraParameter;

	public float InitCameraAngle
	{
		get{ return m_CommonCameraParameter.m_InitCameraAngle; }
	}

	public float CastPointCamera_PosY
	{
		get{ return m_CastPointCameraParameter.m_PosY; }
	}

	public float CastPointCamera_InitAngleX
	{
		get{ return m_CastPointCameraParameter.m_InitAngleX; }
	}

	public bool IsFishLookCamera( StageCameraManager.CameraType type )
	{
		// Tests the bit at the camera type's enum value. For a type of value 2 the bit is 1 << 2 =
		// 4, so a mask of 6 gives 6 & 4 = 4 (true) and a mask of 3 gives 0 (false).
		return ( ( int )( m_CommonCameraParameter.m_LookFishCameraMask ) & ( 1 << ( int )( type ) ) ) != 0;
	}
}
