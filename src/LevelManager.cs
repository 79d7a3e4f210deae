/*
 * Precomputes candidate basket heights along the left and right screen edges and shows one basket
 * at a time, switching sides on each spawn. Awake builds both lists and hides the baskets;
 * StartGame spawns one. basketDirection is static, so the side carries over between loads.
 */
using System.Collections.Generic;
using UnityEngine;

public class LevelManager : MonoBehaviour
{
    public static LevelManager instance;

    List<Vector2> leftBasketPos = new List<Vector2>();
    List<Vector2> rightBasketPos = new List<Vector2>();

    float startRate = 0.3f, endRate = 0.7f;
    float rateStep;
    int stepPerUnit = 4;

    public GameObject leftBasket;
    public GameObject rightBasket;

    /// <summary>
    /// The value 1 means the next spawn goes left and -1 means it goes right; any other value
    /// spawns nothing.
    /// </summary>
    public static int basketDirection = -1;

    void SetBasketPos()
    {
        // The window 0.3 to 0.7 gives (int)(stepPerUnit / 0.4), so about 10 rows. Rows step by
        // 0.025, which puts heights from 30% up to about 52.5% of the screen.
        int step = (int)(stepPerUnit / (endRate - startRate));
        for (int i = 0; i < step; i++)
        {
            // A rateStep of 0 marks the first row; as it is never reset, a second call would
            // continue upward and append more rows.
            if(rateStep == 0)
            {
                rateStep = startRate;
            }
            else
            {
                rateStep += (0.1f / stepPerUnit);
            }

            // Screen x 0 gives the world x of the left edge, and the y comes from the current
            // fraction of the screen height.
            Vector2 left = new Vector2(Camera.main.ScreenToWorldPoint(Vector2.zero).x, Camera.main.ScreenToWorldPoint(new Vector2(0, Screen.height * rateStep)).y);

            leftBasketPos.Add(left);

            Vector2 right = new Vector2(Camera.main.ScreenToWorldPoint(new Vector2(Screen.width, 0)).x, Camera.main.ScreenToWorldPoint(new Vector2(0, Screen.height * rateStep)).y);

            rightBasketPos.Add(right);
        }
    }

    void Awake()
    {
        instance = this;

        SetBasketPos();

        SpawnBasket(false);
    }

    public static void StartGame()
    {
        instance.SpawnBasket(true);
    }

    public void SpawnBasket(bool start)
    {
        if (!start)
        {
            leftBasket.SetActive(false);
            rightBasket.SetActive(false);

            return;
        }

        // Both lists have the same length, so this index works for either side; the integer Range
        // never returns the count itself.
        int randomPos = Random.Range(0, leftBasketPos.Count);

        if (basketDirection == 1)
        {
            basketDirection = -1;

            leftBasket.SetActive(true);
            rightBasket.SetActive(false);

            // The x is recomputed from the camera on each spawn, but the y values were fixed from
            // the screen size at Awake.
            leftBasket.transform.position = new Vector2(Camera.main.ScreenToWorldPoint(Vector2.zero).x, leftBasketPos[randomPos].y);
        }
        else if(basketDirection == -1)
        {
            basketDirection = 1;

            leftBasket.SetActive(false);
            rightBasket.SetActive(true);

            rightBasket.transform.position = new Vector2(Camera.main.ScreenToWorldPoint(new Vector2(Screen.width, 0)).x, rightBasketPos[randomPos].y);
        }
    }

}
