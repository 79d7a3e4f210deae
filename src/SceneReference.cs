using System;
using UnityEngine;

/// <summary>
/// Serializable holder for a scene path; converts implicitly to that path string.
/// </summary>
[Serializable]
public class SceneReference : ISerializationCallbackReceiver
{
    // What we use in code to get the scene path
    public string ScenePath
    {
        get => scenePath;
        set => scenePath = value;
    }
    /// <summary>
    /// Starts empty, so an unassigned reference hands an empty path to whatever loads it.
    /// </summary>
    [SerializeField] private string scenePath = string.Empty;

    // Implicit conversion to string
    public static implicit operator string(SceneReference sceneReference) => sceneReference.ScenePath;
    public void OnBeforeSerialize(){}
    public void OnAfterDeserialize(){}
}
