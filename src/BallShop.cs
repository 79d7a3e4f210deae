/*
 * A shop entry for one ball skin. CheckStatus redraws it from ballLockStage: full colour with the
 * cost hidden once unlocked, faded otherwise, and with a marker when it is the saved current ball.
 * A click buys a locked ball or selects an unlocked one, then redraws the entry and plays clip 5.
 * UiManager.tempBallSelect holds the current marker so that the next selection can hide it.
 */
using UnityEngine;
using UnityEngine.UI;

public class BallShop : ShopItem
{
    public override void CheckStatus()
    {
        base.CheckStatus();

        // This runs on every refresh of every entry, so ball 0 is always stored as owned.
        PlayerPrefs.SetInt("ball0", 1);

        if (ballLockStage == 1)
        {
            img.color = Color.white;
            costGroup.SetActive(false);
        }
        else
        {
            img.color =
                new Color32(255, 255, 255, 155);
        }

        selectedImg.gameObject.SetActive(GameManager.CurrBall == index);
        if (GameManager.CurrBall == index)
        {
            UiManager.tempBallSelect = selectedImg.gameObject;
        }
    }

    public override void OnClickButton()
    {
        base.OnClickButton();

        // The old marker is hidden only when an unlocked ball is clicked, because a purchase does
        // not change the selection.
        if (UiManager.tempBallSelect != null && ballLockStage == 1)
        {
            UiManager.tempBallSelect.SetActive(false);
        }

        if (ballLockStage == 0)
        {
            // The comparison is strict, so with 100 coins a ball priced 100 cannot be bought.
            if (GameStatistic.Coin > price)
            {
                ballLockStage = 1;
                UiManager.SetCoinText(true, -price);
            }
            else
            {
                print("NOT ENOUGH COIN");
            }
        }
        else
        {
            GameManager.CurrBall = index;
        }

        CheckStatus();
        AudioManager.PlayOneShoot(5);
    }
}
