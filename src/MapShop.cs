/*
 * A shop entry for one map. Unlike the ball entry, CheckStatus reads the unlock flag from the
 * PlayerPrefs key "map" plus the index, while a click reads and sets mapLockStage. Selecting an
 * unlocked map saves it as current and applies its background at once.
 */
using UnityEngine;
using UnityEngine.UI;

public class MapShop : ShopItem
{
    public override void CheckStatus()
    {
        base.CheckStatus();

        // This runs on every refresh, so map 0 is always stored as unlocked.
        PlayerPrefs.SetInt("map0", 1);

        if (PlayerPrefs.GetInt("map" + index.ToString()) == 1)
        {
            img.color = Color.white;
            costGroup.SetActive(false);
        }
        else
        {
            img.color =
                new Color32(255, 255, 255, 155);
        }

        selectedImg.gameObject.SetActive(GameManager.CurrMap == index);
        if (GameManager.CurrMap == index)
        {
            UiManager.tempMapSelect = selectedImg.gameObject;
        }
    }

    public override void OnClickButton()
    {
        base.OnClickButton();

        // The old marker is hidden only when an unlocked map is selected, not on a purchase.
        if (UiManager.tempMapSelect != null && mapLockStage == 1)
        {
            UiManager.tempMapSelect.SetActive(false);
        }

        if (mapLockStage == 0)
        {
            // The comparison is strict, so coins equal to the price are not enough.
            if (GameStatistic.Coin > price)
            {
                mapLockStage = 1;
                UiManager.SetCoinText(true, -price);
            }
            else
            {
                print("NOT ENOUGH COIN");
            }
        }
        else
        {
            GameManager.CurrMap = index;
            BattleGroundHelper.SetBackground();
        }

        CheckStatus();
        AudioManager.PlayOneShoot(5);
    }
}
