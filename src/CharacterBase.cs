/*
 * Shows the current ball by loading the sprite "ball_N" from Resources, with N being the saved
 * ball index, and fixing its size at 0.53.
 */
using UnityEngine;

public class CharacterBase : MonoBehaviour
{
    public SpriteRenderer charSprite;

    void OnEnable()
    {
        if(charSprite == null)
        {
            charSprite = GetComponent<SpriteRenderer>();
        }
    }

    public void SetDisplay()
    {
        charSprite.sprite = Resources.Load<Sprite>(string.Format("ball_{0}",GameManager.CurrBall));
        charSprite.size = new Vector2(0.53f, 0.53f);
    }
}
