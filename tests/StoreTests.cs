/*
 * Exercises the store page: free coins from the recommend, share and invite buttons, swipes that
 * step storeTween.index, the dragged pack list, and paid packs that grant coins or keys. OpenStore
 * registers a StorePage builder with the host and loads that level so the builder runs. It then
 * hands back the StoreDrag it made. Coins and keys are read back from PlayerPrefs under the
 * GameEnums keys.
 */
using System.Linq;
using Stores;
using UnityEngine;
using Xunit;

/// <summary>The store's free coins, its pages, its packs and the draggable list.</summary>
public class StoreTests : SceneTest
{
    static StoreDrag OpenStore()
    {
        StoreDrag drag = null;
        Host.Scene("StorePage", () =>
        {
            MainCamera(new Vector3(0f, 0f, -10f));
            Make("AdManager").AddComponent<AdManager>();
            AlertPopUp alert = Make("alert").AddComponent<AlertPopUp>();
            alert.AlertTxt = Make("alertText").AddComponent<TextMesh>();
            alert.alertPop = Make("alertPop");
            alert.alertPop.SetActive(false);
            Make("store").AddComponent<storeTween>();
            string[] buttons = { "Recommend", "Share", "invite", "BoosterPackBuy", "MiniKeysPackBuy" };
            // Buttons sit at x -4, -2, 0, 2 and 4 on row y 3, in front of the camera at z -10, so
            // Tap can reach each one by name.
            for (int i = 0; i < buttons.Length; i++) Host.Box(buttons[i], new Vector3(i * 2f - 4f, 3f, 0f), Vector3.one);
            drag = Make("storeDrag").AddComponent<StoreDrag>();
            drag.dragObj = Make("list", null, new Vector3(0f, -5f, 0f));
            drag.BuyBtns = new[] { Make("ProPackBuy"), Make("SuperPackBuy"), Make("MegaPackBuy") };
            // The pack animators start disabled, so the count below shows which ones the store
            // switched on.
            foreach (GameObject b in drag.BuyBtns) b.AddComponent<Animator>().enabled = false;
        });
        Load("StorePage");
        return drag;
    }

    [Fact]
    public void FreeCoinsPagesAndTheListDrag()
    {
        StoreDrag drag = OpenStore();
        Host.Run(0.3f);
        // After 0.3 seconds, two of the three pack buttons have their animators on.
        Assert.Equal(2, drag.BuyBtns.Count(b => b.GetComponent<Animator>().enabled));

        Tap("Recommend");
        // The second recommend tap adds nothing, so coins stay at 2000.
        Tap("Recommend");
        Assert.Equal(2000, PlayerPrefs.GetInt(GameEnums.Coins));
        Tap("Share");
        // Share coins arrive late: none after 1.8 seconds, 2000 more by 2.0.
        Host.Run(1.8f);
        Assert.Equal(2000, PlayerPrefs.GetInt(GameEnums.Coins));
        Host.Run(0.2f);
        Assert.Equal(4000, PlayerPrefs.GetInt(GameEnums.Coins));
        Tap("Share");
        Tap("invite");
        Tap("invite");
        Host.Run(2.1f);
        // The second share and the two invites together add 5000, reaching 9000 after 2.1 seconds.
        Assert.Equal(9000, PlayerPrefs.GetInt(GameEnums.Coins));

        for (int i = 0; i < 6; i++)
        {
            // Each upward swipe raises the page index by one and stops at 4. One downward swipe
            // then brings it to 3.
            Host.Swipe(new Vector2(640f, 100f), new Vector2(650f, 300f));
            Assert.Equal(System.Math.Min(i + 1, 4), storeTween.index);
        }
        Host.Swipe(new Vector2(640f, 300f), new Vector2(640f, 100f));
        Assert.Equal(3, storeTween.index);

        Host.Press(new Vector2(640f, 100f));
        Host.Frame();
        Host.Move(new Vector2(640f, 200f));
        Host.Frame();
        Assert.True(drag.dragObj.transform.position.y > -4f);
        Host.Release();
        Host.Run(2f);
        // While the touch is held, the upward drag lifts the list above y -4. After release it
        // settles between -5.7 and -3.99 within two seconds.
        Assert.InRange(drag.dragObj.transform.position.y, -5.7f, -3.99f);
    }

    [Fact]
    public void PacksAreGrantedOnlyWhenPaidAndKeysPacksGrantKeys()
    {
        StoreDrag drag = OpenStore();
        GameObject alert = AlertPopUp.mee.alertPop;
        // Before Billing.LetPurchasesSucceed, this tap grants no coins and shows no alert.
        Tap("BoosterPackBuy");
        Assert.Equal(0, PlayerPrefs.GetInt(GameEnums.Coins));
        Assert.False(alert.activeSelf);

        Billing.LetPurchasesSucceed();
        Tap("BoosterPackBuy");
        Assert.Equal(10000, PlayerPrefs.GetInt(GameEnums.Coins));
        Assert.Equal("Added 10000 Coins Successfully", AlertPopUp.mee.AlertTxt.text);
        Assert.True(alert.activeSelf);
        // The keys pack adds 25 keys and leaves coins at 10000.
        Tap("MiniKeysPackBuy");
        Assert.Equal(25, PlayerPrefs.GetInt(GameEnums.Keys));
        Assert.Equal(10000, PlayerPrefs.GetInt(GameEnums.Coins));
        Assert.Equal("Added 25 Keys Successfully", AlertPopUp.mee.AlertTxt.text);
    }
}
