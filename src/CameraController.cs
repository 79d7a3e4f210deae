/*
 * Plays the "shake" state on the camera's Animator through a static singleton that is set in
 * Awake.
 */
using UnityEngine;

public class CameraController : MonoBehaviour
{
    private static CameraController instance;

    public Animator camAnim;

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        if (camAnim == null)
        {
            camAnim = GetComponent<Animator>();
        }
    }

    public static void Shake()
    {
        instance.camAnim.Play("shake");
    }
}
