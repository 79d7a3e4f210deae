/*
 * Controls the player ball during play. A primary mouse button press below three quarters of the
 * screen height, made while the time slider is not empty, pushes the ball up and sideways. Each
 * frame it also damps horizontal speed, wraps the ball between screen edges and places and scales
 * a shadow. Scoring takes two trigger events: entering a score trigger from above arms a flag, and
 * leaving it below that trigger while armed counts a basket. Wait and PlayGame switch between an
 * idle kinematic ball and a freshly spawned character.
 */
using UniRx;
using UniRx.Triggers;
using UnityEngine;

public class PlayerController : MonoBehaviour
{
    public CharacterBase _character;
    [HideInInspector] public CharacterBase character;
    public Rigidbody2D characterRig;
    public Transform ShawDow;
    Vector3 temp;
    bool ableToScore = false;
    float inPutPosY;
    Vector2 vel;

    Vector3 TopScreenPos => new Vector3(Camera.main.ScreenToWorldPoint(Vector3.zero).x, Camera.main.ScreenToWorldPoint(new Vector3(0, Screen.height, 0)).y, 0);
    float leftScreenPos => Camera.main.ScreenToWorldPoint(Vector2.zero).x;

    float rightScreenPos => Camera.main.ScreenToWorldPoint(new Vector2(Screen.width, 0)).x;

    private void Start()
    {
        if (!ShawDow)
        {
            ShawDow = BattleGroundHelper.instance.transform.GetChild(1);
        }
    }

    float screenPos => Camera.main.ScreenToWorldPoint(new Vector3(0, Screen.height * 0.75f, 0)).y;

    void Update()
    {
        if (!GameManager.IsPlaying)
            return;
        if (Input.GetMouseButtonDown(0) && TimeSlider.IsCanPlay)
        {
            inPutPosY = Camera.main.ScreenToWorldPoint(Input.mousePosition).y;

            // screenPos is the world y at 75% of the screen height, so on a 960-pixel-high screen
            // presses in the top 240 pixels do nothing.
            if (inPutPosY < screenPos)
            {
                OnTouchAction();
                AudioManager.PlayOneShoot(AudioState.PLAYER);
            }
        }

        CheckPosition();
        BallController();
        ShadowSetting();
    }

    void BallController()
    {
        if (characterRig != null)
        {
            // Keeping 99% each frame shrinks horizontal speed geometrically, so 5 falls to about
            // 3.0 after 50 frames; vertical speed is left untouched.
            vel.x = characterRig.velocity.x * 0.99f;
            vel.y = characterRig.velocity.y;
            characterRig.velocity = vel;
        }
    }

    void OnTouchAction()
    {
        // The sideways push of 50 is scaled by LevelManager.basketDirection, and the upward force
        // is a fixed 400.
        characterRig.AddForce(new Vector2(50 * LevelManager.basketDirection, 400f));
    }

    void CheckPosition()
    {
        // Passing either edge moves the ball to the opposite edge at the same height.
        if (transform.position.x < leftScreenPos)
        {
            transform.position = new Vector2(rightScreenPos, transform.position.y);
        }
        else if (transform.position.x > rightScreenPos)
        {
            transform.position = new Vector2(leftScreenPos, transform.position.y);
        }
    }

    public void Wait()
    {
        // The body is made kinematic so physics stops moving it; it is then recentred, the current
        // character is recycled if there is one, and the shadow is hidden.
        characterRig.isKinematic = true;
        transform.position = Vector3.zero;
        if (character != null)
            character.Recycle();
        ShawDow.gameObject.SetActive(false);
    }

    public void PlayGame()
    {
        transform.position = Vector3.zero;
        characterRig.isKinematic = false;
        // Velocity is cleared before the small torque is added, so motion from the previous run
        // does not carry over.
        characterRig.velocity = Vector3.zero;
        characterRig.AddTorque(5f);
        character = _character.Spawn(transform, transform.position);
        character.SetDisplay();
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.CompareTag("scoreside"))
        {
            // Only an entry with the ball above the trigger's origin arms scoring, so a ball
            // rising through from below is ignored.
            if (transform.position.y > col.transform.position.y)
                ableToScore = true;
        }
    }

    void OnTriggerExit2D(Collider2D col)
    {
        if (col.CompareTag("scoreside"))
        {
            if (ableToScore)
            {
                ableToScore = false;
                // The flag is cleared before the height check, so leaving upward discards it and
                // one pass scores at most once.
                if (transform.position.y < col.transform.position.y)
                {
                    CameraController.Shake();

                    LevelManager.instance.SpawnBasket(true);
                    TimeSlider.Reset();
                    TestEfxScript.SpawnBezier(col.transform.position);
                    UiManager.SetScoreText(true);
                    AudioManager.PlayOneShoot(AudioState.SCORE);
                }
            }
        }
    }

    void OnCollisionEnter2D(Collision2D col)
    {
        if (col.gameObject.CompareTag("groundside"))
        {
            AudioManager.PlayOneShoot(AudioState.DOWN);
        }
    }

    private void ShadowSetting()
    {
        if (GameManager.IsPlaying)
        {
            if (!ShawDow.gameObject.activeSelf)
            {
                ShawDow.gameObject.SetActive(true);
            }

            temp = GameManager.Player.character.transform.position;
            // The shadow follows the character's x on a fixed line at y = -4.
            temp.y = -4;
            ShawDow.position = temp;

            float top = Vector3.Distance(transform.position, TopScreenPos);
            float medium = Vector3.Distance(ShawDow.position, TopScreenPos);

            // Ratio of the ball's distance to the top-left screen corner over the shadow's
            // distance: equal distances give scale 1, and the shadow grows as the ball drops
            // toward it.
            var scaleValue = top / medium;
            ShawDow.localScale = scaleValue * Vector3.one;
        }
        else
        {
            if (ShawDow)
                ShawDow.gameObject.SetActive(false);
        }
    }
}
