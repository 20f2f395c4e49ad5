/*
 * Each frame, asks FishManager for the fish at the index equal to the icon count. It clones the
 * hidden template icon for each fish found and stops at the first null, so icon i follows fish i
 * and icons are never removed.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The fish sonar: one SonarIcon for each fish in the water.
/// </summary>
public class SonarManager : Singleton<SonarManager>
{
	public enum SonarIconType
	{
		Normal = 0,
		Wide,
	}

	[SerializeField]
	[Header("魚のアイコンの元(非表示)")]
	private SonarIcon m_SonarIcon;

	private readonly List<SonarIcon> mSonarIcons = new List<SonarIcon>();

	void Update()
	{
		// 増えた魚にアイコンを付ける
		Fish fish = Singleton<FishManager>.Instance.getFish(mSonarIcons.Count);
		while (fish != null)
		{
			SonarIcon icon = Instantiate(m_SonarIcon, m_SonarIcon.transform.parent);
			icon.name = "FishIcon" + mSonarIcons.Count;
			icon.setTargetFishIndex(mSonarIcons.Count, fish.getFishType(), fish.SizeType);
			icon.gameObject.SetActive(true);
			mSonarIcons.Add(icon);
			fish = Singleton<FishManager>.Instance.getFish(mSonarIcons.Count);
		}
	}
}
