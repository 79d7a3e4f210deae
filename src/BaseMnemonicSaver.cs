using System;
using NBitcoin;
using UniRx;
using UnityEngine;

/// <summary>
/// Stores a confirmed phrase and reports back as an observable, so setup can wait on it.
/// </summary>
public abstract class BaseMnemonicSaver : MonoBehaviour
{
    public abstract IObservable<Unit> Construct(Mnemonic mnemonic);
}
