/*
 * Handles a press on one rod icon. It makes RodIndex the player's current rod and records it with
 * setEquipTackle. It then moves the shared selection cursor to the Icon_<RodIndex> child of
 * m_RodEquip, refreshes the name and description through TackleEquipWindow.SetText, and plays the
 * button sound. The re-equip and the save happen later, when TackleEquipWindow closes.
 */
using UnityEngine;

/// <summary>
/// タックルアイコンに乗せる処理
/// </summary>
public class TackleIconSelect : MonoBehaviour
{
		// シリアライズ変数
		[SerializeField]
		private int RodIndex;
		[SerializeField]
		private GameObject m_SelectCursor;
		[SerializeField]
		private GameObject m_RodEquip;
		[SerializeField]
		private TackleEquipWindow m_TackleEquipWindow;

		/// <summary>
		/// 開始関数
		/// </summary>
		void Start ()
		{
		}
	
		/// <summary>
		/// タックルアイコンがおされました
		/// </summary>
		public void pushTackleIcon()
		{
				Singleton<PlayerManager>.Instance.Player.CurrentEquipRod = (TackleManager.TackleType)RodIndex;

				// プレイヤーデータ保存
				Singleton<GameManager>.Instance.PlayerData.setEquipTackle (Singleton<PlayerManager>.Instance.Player.CurrentEquipRod);

				string tIconName = "Icon_" + RodIndex;
				GameObject tIcon = m_RodEquip.transform.Find (tIconName).gameObject;

				m_SelectCursor.transform.localPosition = new Vector3 (tIcon.transform.localPosition.x, tIcon.transform.localPosition.y, m_SelectCursor.transform.localPosition.z);
				// 文字設定
				m_TackleEquipWindow.SetText (RodIndex);
				Singleton<SoundManager>.Instance.PlaySE ("seButton");
		}

}
