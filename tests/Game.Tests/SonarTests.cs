using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SonarTests : StageScreenTest
{
    /// <summary>A fish of that kind made as the host's `open Fish/FishNN` makes it, where it swims.</summary>
    static Fish Swim(FishManager.FishType type, SchoolChild.SizeType size, Vector3 position)
    {
        Fish fish = EngineLoop.Open("Fish/Fish" + ((int)type).ToString("D2")).GetComponent<Fish>();
        fish.SizeType = size;
        fish.transform.position = position;
        return fish;
    }


    [Fact]
    public void SonarPlacesNamesAndSizesABlipForEachFishWhileASonarItemWorks()
    {
        Go();
        // The boat (cast point) at the origin, the angler facing +z; the boat icon at (860, 110).
        Fish right = Swim(FishManager.FishType.BlackJack, SchoolChild.SizeType.Big, new Vector3(10f, -2f, 0f));
        Fish ahead = Swim(FishManager.FishType.Tarpon, SchoolChild.SizeType.Middle, new Vector3(0f, -2f, 5f));
        EngineLoop.Step(2);
        Image[] blips = View<SonarManager>().GetComponentsInChildren<SonarIcon>().Select(i => i.GetComponent<Image>()).ToArray();
        Assert.Equal(2, blips.Length);
        Assert.All(blips, b => Assert.False(b.enabled));

        // The fish-discrimination sonar: 2 px a metre around the boat icon; big fish get the large blip.
        GM.PlayerData.addItemPossessionNum((int)ItemManager.ItemName.Item04, 1);
        Assert.True(Singleton<ItemManager>.Instance.UseItem(ItemManager.ItemName.Item04));
        EngineLoop.Step();
        Assert.All(blips, b => Assert.True(b.enabled));
        Near(new Vector3(880f, 110f, 0f), blips[0].transform.position);
        Near(new Vector3(860f, 120f, 0f), blips[1].transform.position);
        Assert.Equal(new[] { "SonarIconNormal", "SonarIconNormal" }, blips.Select(b => b.sprite.name));
        Assert.Equal(new Vector2(32f, 32f), blips[0].rectTransform.sizeDelta);
        Assert.Equal(new Vector2(20f, 20f), blips[1].rectTransform.sizeDelta);

        // The big-fish searcher's species gets the wide blip; turned to the right, that fish is ahead.
        Singleton<ItemManager>.Instance.FishSearcherTargetIndex = (int)FishManager.FishType.BlackJack;
        Players.Player.transform.rotation = Quaternion.Euler(0f, 90f, 0f);
        EngineLoop.Step();
        Assert.Equal(new[] { "SonarIconWide", "SonarIconNormal" }, blips.Select(b => b.sprite.name));
        Near(new Vector3(860f, 130f, 0f), blips[0].transform.position);
        Near(new Vector3(850f, 110f, 0f), blips[1].transform.position);

        // A fish out of the water has no blip; once the item runs out, none shows.
        ahead.gameObject.SetActive(false);
        EngineLoop.Step();
        Assert.False(blips[1].enabled);
        EngineLoop.Step(30 * 60);
        Assert.False(blips[0].enabled);
        Assert.Empty(Logs);
    }
}
