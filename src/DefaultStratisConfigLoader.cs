/*
 * Emits the inspector-assigned config once and completes inside Subscribe itself; nothing needs
 * releasing, so an empty disposable is returned.
 */
using System;
using UniRx;
using UnityEngine;

public class DefaultStratisConfigLoader : BaseStratisConfigLoader
{
    public StratisConfig config;

    public override IObservable<StratisConfig> Construct()
    {
        return Observable.Create<StratisConfig>(observer =>
        {
            observer.OnNext(config);
            observer.OnCompleted();
            return Disposable.Empty;
        });
    }
}
