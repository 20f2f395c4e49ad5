/*
 * Keeps a round shadow mesh on the ground under the equipped lure each frame. LateUpdate casts a
 * ray straight down from the lure root, raised by raycastOffsetHeight, against the Ground layer.
 * The mesh shows only when the hit is closer than 2 units and no fish fight is running. When
 * shown, the shadow is tilted to the ground normal, scaled per lure and pulled back toward the
 * player by a per-lure distance.
 */
using UnityEngine;

public class RoundShadow : MonoBehaviour {
	[SerializeField]
	private float raycastOffsetHeight;
	private MeshRenderer mMeshRenderer;
	private int mLayerMask;
	[SerializeField]
	public Vector3 mScale;
	[SerializeField]
	public Vector3 mRayPos;

	void Start()
	{
		mMeshRenderer = transform.GetComponentInChildren< MeshRenderer >();
		if ( null == mMeshRenderer )
		{
			Debug.LogError( "no MeshRenderer in " + gameObject.name );
		}

		// A mask with only the Ground layer's bit set, so the ray ignores every other layer.
		mLayerMask = ( 1 << LayerMask.NameToLayer( "Ground" ) );
	}

	void LateUpdate()
	{
		// Without a parent, the shadow hides and skips the raycast for this frame.
		if ( null == transform.parent )
		{
			mMeshRenderer.enabled = false;
			Debug.LogError( "no parent!" );
			return;
		}

		RaycastHit hit;

		Vector3 pos = PlayerManager.Instance.CurrentEquipLureRoot.transform.position;
		pos.y += raycastOffsetHeight;

		bool isHit = false;
		isHit = Physics.Raycast( pos, -Vector3.up, out hit, Mathf.Infinity, mLayerMask );

		// The lure enum value indexes both per-lure tables below, so it must lie within their
		// lengths.
		int selectedLure = (int) PlayerManager.Instance.Player.CurrentEquipBassLure;

		if ( isHit )
		{
			// Farther hits, such as when the lure is high above the ground, hide the shadow
			// instead of placing it far below.
			if ( hit.distance < 2f )
			{
				// カーソルのスケールを設定します。
				Vector3 shadowPos = new Vector3(0,0,0);
				shadowPos =hit.point;


				transform.localScale = Bass3Define.LureShadowOffsetScale[ selectedLure ];

				//ForwardとUpの外積で Rightを作る。


				//ターゲットの向いている方向ベクトルとEXLで向きたい方向のベクトル
				Vector3 axisUp = hit.normal;
				Vector3 PlayerForward =  PlayerManager.Instance.Player.gameObject.transform.position;
				Vector3 TargetForward = PlayerManager.Instance.SummaryLure.transform.position;
					PlayerForward.y = 0;
					TargetForward.y=0;
				// This is the player-to-lure vector with its y replaced by the normal's y.
				// Crossing it with the normal gives a vector across the cast line, which becomes
				// the shadow's X axis once its y is zeroed.
				Vector3 axisForward = PlayerManager.Instance.SummaryLure.transform.position -  PlayerManager.Instance.Player.gameObject.transform.position;
				axisForward.y =  axisUp.y;
				Vector3.Normalize( axisUp );
				Vector3.Normalize( axisForward );
				axisForward = Vector3.Cross( axisUp, axisForward );
				Vector3.Normalize( axisForward );
				Vector3 axisRight = Vector3.Cross( axisUp, axisForward );
				Vector3.Normalize( axisRight );

				Debug.DrawRay( hit.point, axisForward * 100f, Color.red );
				Debug.DrawRay( hit.point, axisUp * 100f, Color.blue );
				Debug.DrawRay( hit.point, axisRight * 100f, Color.green );
				Debug.DrawRay( hit.point, -axisForward * 100f, Color.white );

				axisForward.y = 0;
				// First tilts local up onto the ground normal, then turns local right toward the
				// flattened axis.
				transform.rotation = Quaternion.FromToRotation( Vector3.up, axisUp )
					               * Quaternion.FromToRotation( Vector3.right, axisForward );

				Vector3 diff = PlayerManager.Instance.SummaryLure.transform.position - PlayerManager.Instance.Player.gameObject.transform.position;
				diff.y=0;
				// With y zeroed the pull-back stays horizontal. If the player and lure share the
				// same x and z, the vector is zero and no offset is applied.
				diff =  Vector3.Normalize( diff );
				// Sets the shadow to the ray's start height minus the hit distance, plus 0.02. The
				// small lift keeps it just above the ground so it does not flicker against it.
				shadowPos.y = pos.y - (  hit.distance - 0.02f) ;	// 見た目調整
				// Example: with diff (0,0,1) and a table offset of 0.3, the shadow moves 0.3 units
				// from the hit point back toward the player.
				transform.position = shadowPos - (diff * Bass3Define.LureShadowOffsetPosZ[selectedLure] ) ;


				// The shadow also hides during a fight, even though the ray hit close enough.
				if ( FishManager.Instance.IsFighting )
				{
					mMeshRenderer.enabled = false;
				}
				else
				{
					mMeshRenderer.enabled = true;
				}

				Debug.DrawRay(pos, -Vector3.up * hit.distance, Color.red);
			}
			else
			{
				mMeshRenderer.enabled = false;

				Debug.DrawRay(pos, -Vector3.up * hit.distance, Color.yellow);
			}
		}
		else
		{
			mMeshRenderer.enabled = false;
			Debug.DrawRay(pos, -Vector3.up * hit.distance, Color.red);
		}
	}
}
