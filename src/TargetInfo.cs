/*
 * Singleton that shows one of two target-fish info windows over a filter. Open plays the button
 * sound, activates the solo or the multi window according to its argument, and turns the filter
 * on; Close turns all three off. FishType must be set before Open, because the solo window reads
 * it in OnEnable.
 */
using UnityEngine;

/// <summary>
/// ターゲット情報を管理
/// </summary>
public class TargetInfo : Singleton<TargetInfo>
{
	// 定数
	public enum TargetInfoType
	{
		Solo = 0,
		Multi,
	};

	// シリアライズ変数
	[SerializeField, HeaderAttribute("魚画面1(ソロの時)")]
	private TargetInfoWindow m_TargetInfoWindow_Solo;

	[SerializeField, HeaderAttribute("魚画面2(マルチの時)")]
	private TargetInfoWindow m_TargetInfoWindow_Multi;

	[SerializeField, HeaderAttribute("フィルター")]
	private GameObject m_Filter;

	// 参照関数
	private TargetInfoType m_TargetInfoType;

	/// <summary>
	/// Open overwrites this value with its own argument.
	/// </summary>
	public TargetInfoType InfoType
	{
		set { m_TargetInfoType = value; }
	}

	public FishManager.FishType FishType
	{
		// Only the solo window receives the fish type.
		set { m_TargetInfoWindow_Solo.FishType = value; }
	}

	/// <summary>
	/// 閉じる
	/// </summary>
	private void Close()
	{
		Singleton<SoundManager>.Instance.PlaySE("seButton");

		m_TargetInfoWindow_Solo.SetActive(false);
		m_TargetInfoWindow_Multi.SetActive(false);

		m_Filter.SetActive(false);
	}

	/// <summary>
	/// 開く
	/// </summary>
	/// <param name="infoType"> 表示指定 </param>
	public void Open(TargetInfoType infoType)
	{
		Singleton<SoundManager>.Instance.PlaySE("seButton");

		m_TargetInfoType = infoType;

		m_TargetInfoWindow_Solo.SetActive(m_TargetInfoType == TargetInfoType.Solo);
		m_TargetInfoWindow_Multi.SetActive(m_TargetInfoType == TargetInfoType.Multi);

		m_Filter.SetActive(true);
	}
}
