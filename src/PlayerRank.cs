using UnityEngine;

/// <summary>
/// プレイヤーのランクデータ
/// </summary>
[System.Serializable]
public class PlayerRank
{
    /// <summary>
    /// ランクの名前
    /// </summary>
    [SerializeField]
    [Header("ランク名")]
    private string name;

    /// <summary>
    /// ランクの解放レベル
    /// </summary>
	[SerializeField]
    [Header("ランク解放レベル")]
    private int m_ReleaseLv;
    /// <summary>
    /// The rank name has no getter; only the release level can be read.
    /// </summary>
    public int ReleaseLv { get { return m_ReleaseLv; } }

    /// <summary>
    /// ランクの名前セッター
    /// </summary>
    /// <param name="listObject">ランクの名前</param>
    public void SetName(string listObject)
    {
        // Stored in a field named name, not in a field with the m_ prefix.
        name = listObject;
    }

    /// <summary>
    /// ランクの解放レベルセッター
    /// </summary>
    /// <param name="listObject">ランクの解放レベル</param>
    public void SetReleaseLv(int listObject)
    {
        // Stores the release level as an int, unlike the float release level in the tackle data.
        m_ReleaseLv = listObject;
    }
};
