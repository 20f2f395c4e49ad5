/*
 * A dialog that shows a lure's next level and its coin price, or its current level with a MAX
 * marker when no further level is offered. PushStrengthening charges the price, raises the lure's
 * level by one and saves; when money falls short it shows the coin-short window instead. Either
 * way the dialog hides itself afterwards.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The dialog that upgrades a lure by one level for coins.
/// </summary>
public class LureStrengtheningDialogGUI : MonoBehaviour
{
	[SerializeField]
	[Header("強化後のレベル")]
	private Text m_LevelText;
	[SerializeField]
	[Header("強化に必要なコイン")]
	private Text m_CoinText;
	[SerializeField]
	[Header("強化ボタン")]
	private GameObject m_StrengtheningButton;
	[SerializeField]
	[Header("レベルMAXの表示")]
	private GameObject m_MaxText;
	[SerializeField]
	[Header("強化完了ウィンドウ")]
	private GameObject m_BuyEndWindow;
	[SerializeField]
	[Header("コイン不足ウィンドウ")]
	private GameObject m_BuyCoinshortWindow;

	private int mLureIndex;

	public void OpenLureStrengtheningDialogGUI(int lure)
	{
		mLureIndex = lure;
		int lv = Singleton<GameManager>.Instance.PlayerData.getLureLv(lure);
		// Shows the level after the upgrade, one above the stored level.
		m_LevelText.text = "Lv" + (lv + 1).ToString();
		m_CoinText.text = Price(lv).ToString();
		m_StrengtheningButton.SetActive(true);
		m_MaxText.SetActive(false);
		gameObject.SetActive(true);
	}

	public void OpenLureStrengtheningDialogMaxGUI(int lure)
	{
		mLureIndex = lure;
		m_LevelText.text = "Lv" + Singleton<GameManager>.Instance.PlayerData.getLureLv(lure).ToString();
		m_CoinText.text = string.Empty;
		m_StrengtheningButton.SetActive(false);
		m_MaxText.SetActive(true);
		gameObject.SetActive(true);
	}

	private int Price(int lv)
	{
		// The price table is indexed by the current level minus one: at level 2 the cost is
		// priceCoin[1], which pays for the step to level 3.
		return Singleton<PlayerManager>.Instance.LureInfoData.pLureLevelUpAppealBase.priceCoin[lv - 1];
	}

	/// <summary>強化ボタン</summary>
	private void PushStrengthening()
	{
		int price = Price(Singleton<GameManager>.Instance.PlayerData.getLureLv(mLureIndex));
		// コインが足りない
		if (Singleton<GameManager>.Instance.PlayerMoney < price)
		{
			Singleton<SoundManager>.Instance.PlaySE("seCancel");
			m_BuyCoinshortWindow.SetActive(true);
			gameObject.SetActive(false);
			return;
		}
		Singleton<GameManager>.Instance.AddPlayerMoney(-price);
		Singleton<GameManager>.Instance.PlayerData.LureLv[mLureIndex]++;
		// Saving right after the money and level change means the stored data holds both the spent
		// coins and the new level.
		Singleton<GameManager>.Instance.Save();
		Singleton<SoundManager>.Instance.PlaySE("seLevelup");
		m_BuyEndWindow.SetActive(true);
		gameObject.SetActive(false);
	}

	/// <summary>閉じるボタン: 止めていた時間を戻す</summary>
	private void CloseLureStrengtheningDialogGUI()
	{
		Singleton<SoundManager>.Instance.PlaySE("seCancel");
		Singleton<StageFlow>.Instance.IsTimeTimer = true;
		gameObject.SetActive(false);
	}
}
