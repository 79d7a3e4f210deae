using System;
using NBitcoin;
using UniRx;
using UnityEngine;

/// <summary>
/// Keeps the phrase in PlayerPrefs, where ABMnemonicLoader.LoadA finds it on later runs.
/// </summary>
public class PlayerPrefsMnemonicSaver : BaseMnemonicSaver
{
    public const string KEY_MNEMONIC = "Mnemonic";

    public override IObservable<Unit> Construct(Mnemonic mnemonic)
    {
        return Observable.Create<Unit>(observer =>
        {
            PlayerPrefs.SetString(KEY_MNEMONIC, mnemonic.ToString());
            observer.OnNext(Unit.Default);
            observer.OnCompleted();
            return Disposable.Empty;
        });
    }
}
