/*
 * Base for a shop entry. Start hooks the button to OnClickButton and then calls CheckStatus; both
 * are empty here so that subclasses can override them. Lock stages persist in PlayerPrefs under
 * "ball" or "map" plus the item index, and read 0 when unset.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopItem : MonoBehaviour
{
    public ItemType type;
    public int index;
    public int price;

    public Image img;
    public Button btn;
    public Image selectedImg;
    public GameObject costGroup;
    public Text priceText;

    //lock
    public int ballLockStage
    {
        get { return PlayerPrefs.GetInt("ball" + index);}
        set { PlayerPrefs.SetInt("ball" + index, value); }
    }
    
    public int mapLockStage
    {
        get {return PlayerPrefs.GetInt("map" + index);}
        set { PlayerPrefs.SetInt("map" + index , value);}
    }
    
    private void Start()
    {
        btn.onClick.AddListener(OnClickButton);
        CheckStatus();
    }

    public virtual void CheckStatus()
    {
        
    }

    public virtual void OnClickButton()
    {
        
    }
}
