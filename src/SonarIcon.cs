/*
 * Places one sonar blip on the UI for the fish assigned through setTargetFishIndex. Each
 * LateUpdate it fetches the fish by index and hides the blip when the fish is missing, the item
 * flag is off, the fish is inactive or it is marked IsNonRadar. Otherwise it converts the fish's
 * distance and signed angle from the boat, taken against the current view direction, into a
 * position around m_BoatIcon. It picks the sprite by whether the fish type is the searcher target,
 * and sets the size from the discrimination-sonar flag and the size mask.
 */
using UnityEngine;
using UnityEngine.UI;
using BelveVia;

public class SonarIcon : MonoBehaviour
{
    private const float WideRect = 32f;                                 // 広いときのRectのサイズ
    private const float NormalRect = 20f;                               // 通常のRectのサイズ
    /// <summary>
    /// Treated as a bit set indexed by size-type ordinal. A size enlarges the icon when bit (1
    /// &lt;&lt; ordinal) is present in its value.
    /// </summary>
    private const SchoolChild.SizeType SizeTypeMask = SchoolChild.SizeType.Small;
    private FishManager.FishType mTargetFishType;
    /// <summary>
    /// -1 means no fish assigned, and LateUpdate then leaves the icon untouched.
    /// </summary>
    private int mTargetFishIndex = -1;

    [SerializeField]
    private GameObject m_BoatIcon;
    private GameObject mBoat;
    private Fish mFish;
    private GameObject mPlayer;
    private SchoolChild.SizeType mSizeType;
    private Image mIconImage;
    private readonly Vector2 NormalRectVec = new Vector2(NormalRect, NormalRect);
    private readonly Vector2 WideRectVec = new Vector2(WideRect, WideRect);

    // Use this for initialization
    void Start()
    {
        // Distances and angles are measured from the cast point, not from the player object.
        mBoat = PlayerManager.Instance.Player.Cast_Point;
        mPlayer = PlayerManager.Instance.Player.gameObject;
        mIconImage = GetComponent<Image>();
    }

    // Update is called once per frame
    void Update()
    {
    }

    void LateUpdate()
    {
        if (mTargetFishIndex != -1)
        {
            // Looked up again every frame because the fish at that index can be destroyed. Unity's
            // overloaded bool check treats a destroyed fish as false.
            mFish = FishManager.Instance.getFish(mTargetFishIndex);
            if (!mFish)
            {
                mIconImage.enabled = false;
                return;
            }
            bool showIcon = ItemManager.Instance.FlagCheck(17);
            showIcon = showIcon && mFish.gameObject.activeInHierarchy && !mFish.IsNonRadar;
            if (mFish && showIcon)
            {
                mIconImage.enabled = true;

                Vector2 BoatVec2 = Utility.SetVector2(mBoat.transform.position.x, mBoat.transform.position.z);
                Vector2 FishVec2 = Utility.SetVector2(mFish.transform.position.x,
                    mFish.transform.position.z);
                Vector3 PlayerVec3 = StageCameraManager.Instance.IsCameraActive(StageCameraManager.CameraType.CastPointCamera) ?
                    -StageCameraManager.Instance.getCastPointCamera().transform.forward : -mPlayer.transform.forward;
                Vector2 PlayerVec2 = Utility.SetVector2(PlayerVec3.x, PlayerVec3.z);

                // Vector2.Angle is unsigned (0 to 180). It is the angle between the fish-to-boat
                // direction and the backward view direction, so a fish straight ahead gives 0.
                float angle = Vector2.Angle(BoatVec2 - FishVec2, PlayerVec2);
                Vector3 FishBoatVec = mFish.transform.position - mBoat.transform.position;
                Vector3 cross = Vector3.Cross(StageCameraManager.Instance.IsCameraActive(StageCameraManager.CameraType.CastPointCamera) ?
                    StageCameraManager.Instance.getCastPointCamera().transform.forward : mPlayer.transform.forward, FishBoatVec);
                // The sign comes from the cross product's y of the forward view and the
                // boat-to-fish vector, which puts the angle in -180..180.
                bool side = cross.y > 0 ? true : false;
                if (!side) angle = -angle;

                Vector3 vec = Vector3.zero;
                float length = Vector2.Distance(FishVec2, BoatVec2);
                // sin(a - 180) times the negative rate equals sin(a) times the rate. For a fish 10
                // units ahead (a = 0) with rate 2 and scale 1, x offset is 0 and y offset is +20,
                // so ahead maps to up.
                vec.x = m_BoatIcon.transform.position.x +
                    Mathf.Sin(Mathf.Deg2Rad * (angle - 180)) * length * -DefineTable.Instance.GameParame.Sonar_RangeRate
                    * Utility.GetResolutionScale().x;//解像度によるものを追加
                // vec.z only carries the screen y value here, and it is offset from the boat
                // icon's y.
                vec.z = m_BoatIcon.transform.position.y +
                    Mathf.Cos(Mathf.Deg2Rad * (angle - 180)) * length * -DefineTable.Instance.GameParame.Sonar_RangeRate
                    * Utility.GetResolutionScale().y;//解像度によるものを追加

                // UIの座標を更新.
                transform.SetPositionX(vec.x);
                transform.SetPositionY(vec.z);
                // A fish whose type is not the searcher target gets the Normal sprite, and the
                // matching type gets the Wide sprite.
                if ((int)mTargetFishType != ItemManager.Instance.FishSearcherTargetIndex)
                {
                    mIconImage.sprite = DefineTable.Instance.GameParame.GetSonarIconSprite(SonarManager.SonarIconType.Normal);
                    // Enlarged only while the fish-discrimination sonar is in use and the fish's size
                    // bit is present in SizeTypeMask.
                    if (ItemManager.Instance.FlagCheck((int)ItemManager.ITEM_KIND.FISH_DISCRIMINATION_SONAR) && ((((int)SizeTypeMask) & (1 << (int)mSizeType))) != 0)
                    {
                        mIconImage.rectTransform.sizeDelta = WideRectVec;
                    }
                    else
                    {
                        mIconImage.rectTransform.sizeDelta = NormalRectVec;
                    }
                    // Moving to the last sibling draws this blip above the other icons under the
                    // same parent.
                    transform.SetAsLastSibling();
                }
                else
                {
                    mIconImage.sprite = DefineTable.Instance.GameParame.GetSonarIconSprite(SonarManager.SonarIconType.Wide);
                    if (ItemManager.Instance.FlagCheck((int)ItemManager.ITEM_KIND.FISH_DISCRIMINATION_SONAR) && ((((int)SizeTypeMask) & (1 << (int)mSizeType))) != 0)
                    {
                        mIconImage.rectTransform.sizeDelta = WideRectVec;
                    }
                    else
                    {
                        mIconImage.rectTransform.sizeDelta = NormalRectVec;
                    }
                    transform.SetAsLastSibling();
                }
            }
            else
            {
                mIconImage.enabled = false;
            }
        }
    }

    /// <summary>
    /// LateUpdate reads these three values every frame, so calling this switches the blip to
    /// another fish from the next LateUpdate on.
    /// </summary>
    public void setTargetFishIndex(int index, FishManager.FishType type, SchoolChild.SizeType sizeType)
    {
        mTargetFishIndex = index;
        mTargetFishType = type;
        mSizeType = sizeType;
    }

    public int getTargetFishIndex()
    {
        return mTargetFishIndex;
    }
}
