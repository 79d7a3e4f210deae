/*
 * Creates pools of ten plain and ten Bezier effects in Start and shows ways to spawn and configure
 * them. SpawnBezier, the static entry point, sends a Bezier effect from a given point toward the
 * upper left of the screen. Spawning relies on the pools from Start, so it cannot happen before
 * Start has run.
 */
using UnityEngine;

public class TestEfxScript : MonoBehaviour
{
    public static TestEfxScript instance;

    public Sprite[] sprites;

    public EffectScript efxPrefab;
    public BezierEffectScript efxBezierPrefab;

    void Awake()
    {
        instance = this;
    }

    // Use this for initialization
    void Start()
    {
        ObjectPoolExtensions.CreatePool<EffectScript>(efxPrefab, 10);
        ObjectPoolExtensions.CreatePool<BezierEffectScript>(efxBezierPrefab,10);
    }

    void TestEfx(Vector3 pos)
    {
        // SetTime is called twice and the last call wins, so this effect lasts a random 1 to 3
        // seconds.
        ObjectPoolExtensions.Spawn<EffectScript>(efxPrefab, transform)
            .SetTime(1)
            .SetSprite(sprites[0])
            .SetTime(UnityEngine.Random.Range(1f,3f))
            .SetDestroyOnDone(true)
            .SetOnComplete(()=> {
                Debug.Log("animation done!");
            })
            .Run(new EffectData()
            {
                position = pos + Vector3.up * 3,
                scale = Vector3.zero,
                rotate = 180,
                alpha = 0
            }, new EffectData()
            {
                position = pos,
                scale = Vector3.one,
                rotate = 0,
                alpha = 1
            });
    }

    public static void SpawnBezier(Vector3 pos)
    {
        instance.TestBezierEfx(pos);
    }

    void TestBezierEfx(Vector3 pos)
    {
        // destroyOnDone keeps its default of true, so the effect returns to its pool when done,
        // after crediting a coin.
        EffectScript efx = ObjectPoolExtensions.Spawn<BezierEffectScript>(efxBezierPrefab, transform)
           .SetTime(1);

        // The target is the point at 30% of the screen width and 95% of its height, with z at 0.
        Vector3 target = new Vector3(Camera.main.ScreenToWorldPoint(new Vector3(Screen.width * 0.3f, 0, 0)).x, Camera.main.ScreenToWorldPoint(new Vector3(0, Screen.height * 0.95f, 0)).y, 0);

        // Over one second the effect grows from 0 to full alpha, shrinks from scale 2 to 0.5 and
        // turns from 0 to 180 degrees.
        efx.Run(new EffectData()
            {
                position = pos,
                scale = Vector3.one * 2,
                rotate = 0,
                alpha = 0
            }, new EffectData()
            {
                position = target,
                scale = Vector3.one * 0.5f,
                rotate = 180,
                alpha = 1
            });
    }

    void TestPositionEfx(Vector3 pos)
    {
        EffectScript efx = ObjectPoolExtensions.Spawn<EffectScript>(efxPrefab, transform);
        efx.RunPosition(pos,pos + Vector3.one * 5);

        // The callback is set after RunPosition because Run's Reset clears any earlier one.
        efx.SetOnComplete(() => {
            Debug.Log("OK");
        });
    }

    void TestScaleEfx(Vector3 pos)
    {
        // The position is the same at both ends, so the effect only shrinks, from 5 to 0.
        ObjectPoolExtensions.Spawn<EffectScript>(efxPrefab, transform).RunScale(pos, Vector3.one * 5, Vector3.zero);
    }

    void TestRotateEfx(Vector3 pos)
    {
        ObjectPoolExtensions.Spawn<EffectScript>(efxPrefab, transform).SetSprite(sprites[1]).RunRotate(pos,0,180);
    }

    void TestAlphaEfx(Vector3 pos)
    {
        ObjectPoolExtensions.Spawn<EffectScript>(efxPrefab, transform).SetSprite(sprites[0]).RunAlpha(pos, 0, 1);
    }

}
