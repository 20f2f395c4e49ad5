/*
 * Shows the player's catches on the stage as text, one line per fish with its localized name,
 * weight and length. Opening builds the text before showing the panel; closing turns StageFlow's
 * IsTimeTimer back on.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The log of the fish caught on the stage.
/// </summary>
public class FishLogGUI : MonoBehaviour
{
	public enum OpenType
	{
		PauseState = 0,
		Result,
	}

	[SerializeField]
	[Header("釣果の一覧")]
	private Text m_List;

	public void OpenFishLog(OpenType type)
	{
		m_List.text = CatchList();
		gameObject.SetActive(true);
	}

	public void CloseFishLog()
	{
		gameObject.SetActive(false);
		Singleton<StageFlow>.Instance.IsTimeTimer = true;
	}

	public static string CatchList()
	{
		bool usa = LanguageManager.Instance.CheckUSAEnglish();
		string list = "";
		foreach (PlayerManager.PlayerGetFishList fish in Singleton<PlayerManager>.Instance.GetFishList)
		{
			float weight = PlayerManager.Weight(fish);
			float length = PlayerManager.Length(fish);
			// The newline goes only between entries, so there is no trailing newline, and no
			// catches give an empty string.
			if (list.Length > 0)
			{
				list += "\n";
			}
			// The name key pads the species number to two digits; BlackJack, number 2, gives
			// common/fish_name_02.
			list += AutoTextSetter.GetLocalizationText("common/fish_name_" + ((int)fish.fishType).ToString("D2"), 0, 1);
			// Cuts to two decimals instead of rounding: 3.456 becomes (int)345.6 = 345, then 3.45,
			// shown as 3.45.
			list += "  " + ((int)(weight * 100f) / 100f).ToString("f2") + (usa ? Bass3Define.WeightUnit_en : Bass3Define.WeightUnit_jp);
			list += "  " + ((int)(length * 100f) / 100f).ToString("f2") + (usa ? Bass3Define.LengthUnit_en : Bass3Define.LengthUnit_jp);
		}
		return list;
	}
}
