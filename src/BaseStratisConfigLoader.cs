/*
 * Abstract component base whose subclasses supply a Stratis config as an observable.
 */
using System;
using UnityEngine;

public abstract class BaseStratisConfigLoader : MonoBehaviour
{
    public abstract IObservable<StratisConfig> Construct();
}
