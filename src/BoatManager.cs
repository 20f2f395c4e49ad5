using UnityEngine;

/// <summary>
/// Single shared holder for the gameplay boat and the menu boat. The accessors below that use mBoat
/// assume a boat was registered first.
/// </summary>
public class BoatManager : Singleton<BoatManager>
{
    //! ボート変数
    private Boat mBoat;
    private Boat mBoatMenu;

    /// <summary>
    /// 使っているBoatのTypeを列挙する
    /// </summary>
    public enum BoatType
    {
        Boat00,
        Boat01,
        Boat02,
        Boat03,
        Boat04,
        Boat05,
        /// <summary>
        /// Num is the count of boat types, not a boat itself, so it must stay last.
        /// </summary>
        Num
    }

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// ボートをセットする
    /// </summary>
    /// <param name="boat">セットするボート</param>
    public void RegisterBoat(Boat boat)
    {
        // The first registration wins. Later calls, and null, are ignored, so a second boat cannot
        // replace the registered one.
        if (mBoat != null || boat == null)
        {
            return;
        }
        mBoat = boat;
    }

    /// <summary>
    /// Same first-wins rule as RegisterBoat, kept separately for the menu boat.
    /// </summary>
    public void RegisterBoatMenu(Boat boat)
    {
        if (mBoatMenu != null || boat == null)
        {
            return;
        }
        mBoatMenu = boat;
    }

    /// <summary>
    /// ボートの場所を取得
    /// </summary>
    /// <returns>ボートの場所</returns>
    public Vector3 getPosition()
    {
        // Throws if no boat has been registered yet.
        return mBoat.getCurrentPosition();
    }

    /// <summary>
    /// ボートのキャスティングフラグのセット
    /// </summary>
    public void setCasting( bool isFlag )
    {
        mBoat.setCasting(isFlag);
    }

    /// <summary>
    /// ボートのキャスティングフラグの取得
    /// </summary>
    public bool isCasting()
    {
        return mBoat.isCasting();
    }

    /// <summary>
    /// ボートの状態のリセット
    /// </summary>
    public void resetParam()
    {
        mBoat.resetParam();
    }

    /// <summary>
    /// 現在のボートを返す
    /// </summary>
    /// <returns>ボートを返す</returns>
    public Boat getBoat()
    {
        return mBoat;
    }

    /// <summary>
    /// メニュー用のboatを返す
    /// </summary>
    public Boat getBoatMenu()
    {
        return mBoatMenu;
    }

    /// <summary>
    /// boatのテクスチャを差し替える
    /// </summary>
    /// <param name="boatType"></param>
    public bool setBoatTextureChange(BoatType boatType)
    {
        bool bRet = false;
        int boat_type = (int)boatType;
        Texture tBoatTex = null;

        if (tBoatTex)
        {
            transform.Find("Boat").GetComponent<MeshRenderer>().material.mainTexture = tBoatTex;
            bRet = true;
        }

        return bRet;
    }
}
