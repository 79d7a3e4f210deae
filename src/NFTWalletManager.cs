/*
 * Builds a grid of 27 item slots from the sprite list, shows the wallet address, mnemonic and
 * balance, and marks each slot locked or unlocked from the NFT ownership reported by
 * StratisNFTFunction. Clicking an unlocked slot selects it as GameManager.CurrBall, and clicking a
 * locked slot tries to mint that item. Network refreshes are wrapped as UniRx observables and
 * chained with SelectMany, so the loading popup hides only after the last step finishes or fails.
 * itemStatus, lockedItems and the slot children share one index from 0 to 26, and item ids are
 * that index plus one.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;
using NBitcoin;
using Newtonsoft.Json;
using UniRx;

using TMPro;
using UnityEngine.EventSystems;
using System.Linq;


public class NFTWalletManager : MonoBehaviour
{
    public Button CopyAddress_Button;
	public Button RefreshBalance_Button;
	public Button MintNFT_Button;
    public Button DeleteData_Button;
	public Text Address_Text;
	public TMP_InputField Mnemonic_InputField;
	
	public TextMeshProUGUI mnemonicsInfo;
    public TextMeshProUGUI balanceInfo;
    public TextMeshProUGUI nftInfo;

	public GameObject mnemonicsPopup;
	public GameObject loadingPopup;
	public GameObject resetPopup;

	public GameObject commonKnivesScrollParent;
	public GameObject knifeSlotPrefeb;	
	public List<Sprite> knives;
	public List<GameObject> lockedItems;

	/// <summary>
	/// itemStatus[i] is true when item id i+1 is owned; it is written by RefreshOwnedNFTs and
	/// MintNewNFT.
	/// </summary>
	bool[] itemStatus;
	decimal balance;
    private const int MAX_NFT_COUNT = 27;
	
	void Start()
    {
		lockedItems = new List<GameObject>();

		CopyAddress_Button.onClick.AddListener(CopyAddress_ButtonCall);
		RefreshBalance_Button.onClick.AddListener(RefreshBalance_ButtonCall);
        DeleteData_Button.onClick.AddListener(ShowResetPopup);

        // knives needs at least MAX_NFT_COUNT sprites. Other methods rely on the prefab's child
        // order: child 0 is the sprite, child 1 the selection marker and child 2 the lock overlay.
        itemStatus = new bool[MAX_NFT_COUNT];
        for(int i=0;i<MAX_NFT_COUNT;i++)
		{
			GameObject slot = Instantiate(knifeSlotPrefeb);//Whole Knife Slot
			slot.transform.SetParent(commonKnivesScrollParent.transform);
			slot.transform.localScale = Vector3.one;
			slot.transform.GetChild(0).GetComponent<Image>().sprite = knives[i]; //Knife Sprite
			// lockedItems[i] is the lock overlay, and OnNFTKnifeClicked reads whether it is active
			// to choose between selecting and minting.
			lockedItems.Add( slot.transform.GetChild(2).gameObject );

			slot.transform.GetComponent<Button>().onClick.AddListener(OnNFTKnifeClicked);
			slot.name = knifeSlotPrefeb.name + "_" + ( i+1 );
		}

        InitializeApi_ButtonCall();
    }
    public void Show()
    {
		transform.GetChild(0).gameObject.SetActive(true);
        for ( int i = 0; i < MAX_NFT_COUNT; i++ )
        {
            // Every slot's price label shows the price of GetNFTInfo(0), not a per-item price.
            lockedItems[ i ].transform.GetChild( 0 ).GetComponent<TextMeshProUGUI>().text = StratisNFTFunction.Instance.GetNFTInfo( 0 ).price.ToString( "0.000" );
        }
        loadingPopup.SetActive(true);
        // The balance is refreshed first, then ownership. The result selector keeps only the last
        // Unit, and both success and error hide the popup.
        RefreshBalance()
            .SelectMany( b => RefreshOwnedNFTs(), ( b, n ) => n )
            .Subscribe( _ => loadingPopup.SetActive(false), e => loadingPopup.SetActive(false) );
    }

    public void ShowResetPopup()
    {
        resetPopup.SetActive(true);
    }

    public void DeleteData()
    {
        PlayerPrefs.DeleteAll();
        Application.Quit();
    }

    private void ResetSelectedItem()
    {
		for(int i=0;i<MAX_NFT_COUNT;i++)
		{
			commonKnivesScrollParent.transform.GetChild(i).GetChild(1).gameObject.SetActive(false);
		}
	}

	private void ResetLockedItem()
    {
		for(int i=0;i<MAX_NFT_COUNT;i++)
		{
			itemStatus[i] = false;
			lockedItems[i].SetActive(true);
		}
	}
	private void UpdateUnlockItems()
    {
		int count = 0;
		for( int i = 0; i < MAX_NFT_COUNT; i++ )
		{
			lockedItems[i].SetActive(!itemStatus[i]);
			count += itemStatus[i] ? 1 : 0;
			// Only the slot whose id equals CurrBall shows its marker; for example, CurrBall 3
			// highlights index 2.
			commonKnivesScrollParent.transform.GetChild(i).GetChild(1).gameObject.SetActive(GameManager.CurrBall == i + 1);
		}
		// Shows the number of owned items, or "-" when none are owned.
		nftInfo.text = count > 0 ? count.ToString() : "-";
	}

	private void RefreshBalance_ButtonCall() {
        RefreshBalance().Subscribe();
	}

	private void MintNFT_ButtonCall(string spriteName)
    {
        // With a balance of zero or below, the method returns without any message.
        if ( balance <= 0 )
            return;
        // The id comes from the sprite name: for example, "ball_5" gives 5. Any other text left
        // after the replace makes int.Parse throw.
        var id = int.Parse( spriteName.Replace( "ball_", string.Empty ) );
        loadingPopup.SetActive(true);
        // The steps run in order: mint, then ownership refresh, then balance refresh. Each step
        // starts only after the previous observable emits.
        MintNewNFT( id )
            .SelectMany( m => RefreshOwnedNFTs(), ( m, n ) => new Tuple<Unit, Unit>( m, n ) )
             .SelectMany( a => RefreshBalance(), ( a, b ) => b ) // after Refresh
            .Subscribe( _ => loadingPopup.SetActive( false ), e => loadingPopup.SetActive( false ) );
    }

	public void InitializeApi_ButtonCall()
    {		
        Address_Text.text = StratisWalletFunction.Instance.Address.ToString();
        Mnemonic_InputField.text = StratisInstaller.Instance.Mnemonic.ToString();
	}
	private IObservable<Unit> RefreshOwnedNFTs()
    {
		return Observable.Create<Unit>( observer => {
            // Emits once when the Refresh callback runs. Because it returns Disposable.Empty,
            // unsubscribing does not cancel the pending callback.
            StratisNFTFunction.Instance.Refresh( 0, () =>
            {
                for (int i = 0; i < MAX_NFT_COUNT; i++)
                {
                    itemStatus[i] = StratisNFTFunction.Instance.IsOwned(0, i+1);
                }
                UpdateUnlockItems();
                observer.OnNext( Unit.Default );
                observer.OnCompleted();
            } );
			return Disposable.Empty;
		} );
	}
	
    private IObservable<Unit> RefreshBalance()
    {
        return Observable.Create<Unit>( observer => {
            // The balance field is set here, and MintNFT_ButtonCall later checks it against zero.
            StratisWalletFunction.Instance.RefreshBalance( b => {
                balance = b;
                balanceInfo.text = balance.ToString();

                observer.OnNext( Unit.Default );
                observer.OnCompleted();
                return;
            } );
            return Disposable.Empty;
        } );
    }

    private void CopyAddress_ButtonCall()
	{
		GUIUtility.systemCopyBuffer = Address_Text.text;
	}
    private IObservable<Unit> MintNewNFT( int itemId )
    {
        return Observable.Create<Unit>( observer => {
            //冲Mint
            StratisNFTFunction.Instance.Mint( 0, itemId, ( isSuccess ) => {
                // itemId-1 maps the id to its index. A failed mint stores false for that item.
                itemStatus[itemId - 1] = isSuccess;
                UpdateUnlockItems();
                observer.OnNext( Unit.Default );
                observer.OnCompleted();
            } );
            return Disposable.Empty;
        } );
    }
    public void OnNFTKnifeClicked()
    {
		// An inactive lock overlay means the item is owned, so the click selects it; otherwise the
		// click tries to mint it.
		if (!EventSystem.current.currentSelectedGameObject.transform.GetChild(2).gameObject.activeSelf) {
			ResetSelectedItem();//Clear All Selected Status
			EventSystem.current.currentSelectedGameObject.transform.GetChild(1).gameObject.SetActive(true);
			GameManager.CurrBall = int.Parse(EventSystem.current.currentSelectedGameObject.transform.GetChild(0).GetComponent<Image>().sprite.name.Replace("ball_", string.Empty));
		}
		else {
			MintNFT_ButtonCall(EventSystem.current.currentSelectedGameObject.transform.GetChild(0).GetComponent<Image>().sprite.name);
		}
    }
}
