/*
 * Animates position, z rotation, scale and sprite alpha from one EffectData to another over
 * timeToAnimation seconds. The setters return the effect, so calls can be chained. Each Run
 * variant resets the state, fills in the endpoints, applies the start pose through Init and
 * activates the effect. Update then interpolates each property that differs between the two ends.
 * When time runs out, it credits a coin, calls the callback and recycles the object to its pool if
 * destroyOnDone is set.
 */
using UnityEngine;
using System;

public class EffectScript : MonoBehaviour
{
    public float timeToAnimation = 1;
    public bool destroyOnDone = true;

    public EffectData fromData;
    public EffectData toData;

    public SpriteRenderer mainSprite;

    public Space space = Space.World;

    private Action onComplete;

    private float elapsed = 0;

    private bool isActive;

    /// <summary>
    /// The endpoints are created here so that Run can write into them at once; Reset also recreates
    /// them if they are null.
    /// </summary>
    public void Awake()
    {
        fromData = new EffectData();
        toData = new EffectData();
    }

    #region Config
    public virtual EffectScript SetSprite(Sprite s)
    {
        mainSprite.sprite = s;
        return this;
    }

    public virtual EffectScript SetTime(float time)
    {
        timeToAnimation = time;
        return this;
    }

    public virtual EffectScript SetOnComplete(Action comp)
    {
        onComplete = comp;
        return this;
    }

    public virtual EffectScript SetSpace(Space s)
    {
        space = s;
        return this;
    }

    public virtual EffectScript SetDestroyOnDone (bool destroy)
    {
        destroyOnDone = destroy;
        return this;
    }
    #endregion

    #region SetUp
    /// <summary>
    /// This clears onComplete, and every Run method calls Reset, so a callback only survives if it
    /// is set after the Run call.
    /// </summary>
    public void Reset()
    {
        elapsed = 0;
        onComplete = null;
        if (fromData == null)
        {
            fromData = new EffectData();
        }

        fromData.Init(null);

        if (toData == null)
        {
            toData = new EffectData();
        }

        toData.Init(null);
    }

    /// <summary>
    /// The rotation is applied around z only, since rotate is a single angle.
    /// </summary>
    public virtual void Init()
    {
        transform.position = fromData.position;
        transform.eulerAngles = fromData.rotate * Vector3.forward;
        transform.localScale = fromData.scale;

        if (mainSprite)
        {
            mainSprite.SetAlpha(fromData.alpha);
        }

        isActive = true;
    }

    /// <summary>
    /// The data is copied into fromData and toData, so later changes to the passed objects do not
    /// move the effect.
    /// </summary>
    public virtual void Run(EffectData from,EffectData to)
    {
        Reset();

        fromData.Init(from);
        toData.Init(to);

        Init();
    }
    #endregion

    #region Run Type
    public virtual void RunPosition(Vector3 fromPos,Vector3 toPos)
    {
        Reset();

        fromData.position = fromPos;
        toData.position = toPos;

        Init();
    }

    /// <summary>
    /// Position is set to the same value at both ends, so Update skips movement and only turns the
    /// effect.
    /// </summary>
    public virtual void RunRotate(Vector3 pos,float fromRot, float toRot )
    {
        Reset();

        fromData.position = pos;
        toData.position = pos;

        fromData.rotate = fromRot;
        toData.rotate = toRot;

        Init();
    }

    public virtual void RunScale(Vector3 pos, Vector3 fromScale, Vector3 toScale)
    {
        Reset();

        fromData.position = pos;
        toData.position = pos;

        fromData.scale = fromScale;
        toData.scale = toScale;

        Init();
    }

    public virtual void RunAlpha(Vector3 pos,float fromAlpha, float toAlpha)
    {
        Reset();

        fromData.position = pos;
        toData.position = pos;

        fromData.alpha = fromAlpha;
        toData.alpha = toAlpha;

        Init();
    }
    #endregion

    /// <summary>
    /// Every effect that finishes, whatever it is used for, adds one coin through UiManager.
    /// </summary>
    private void OnEffectComplete()
    {
        UiManager.SetCoinText(true, 1);
    }

    private void Update()
    {
        if (!isActive) return;

        // On the finishing frame the code still falls through and interpolates with delta at or
        // above 1, so the end pose is applied; the next frame stops at isActive.
        if (elapsed >= timeToAnimation)
        {
            isActive = false;

            OnEffectComplete();

            if (onComplete != null)
            {
                onComplete();
            }

            if (destroyOnDone)
            {
                ObjectPoolExtensions.Recycle(gameObject);
            }
        }

        // For example, with timeToAnimation 2 and elapsed 0.5, delta is 0.25. If timeToAnimation
        // is 0, the effect finishes on its first Update.
        float delta = elapsed / timeToAnimation;

        // Only properties whose ends differ are updated, so for example RunAlpha never touches
        // position, rotation or scale.
        if (fromData.position != toData.position) UpdatePosition(delta);
        if (fromData.rotate != toData.rotate) UpdateRotate(delta);
        if (fromData.scale != toData.scale) UpdateScale(delta);
        if (fromData.alpha != toData.alpha) UpdateAlpha(delta);

        // Time.deltaTime is scaled, so a timeScale of 0 freezes the effect.
        elapsed += Time.deltaTime;
    }

    public virtual void UpdatePosition(float delta)
    {
        if (space == Space.World)
        {
            transform.position = Vector3.Lerp(fromData.position, toData.position, delta);
        } else
        {
            transform.localPosition = Vector3.Lerp(fromData.position, toData.position, delta);
        }
    }

    public virtual void UpdateRotate(float delta)
    {
        if(space == Space.World)
        {
            transform.eulerAngles = Vector3.forward * Mathf.Lerp(fromData.rotate, toData.rotate, delta);
        } else
        {
            transform.localEulerAngles = Vector3.forward * Mathf.Lerp(fromData.rotate, toData.rotate, delta);
        }
    }

    public virtual void UpdateScale(float delta)
    {
        transform.localScale = Vector3.Lerp(fromData.scale, toData.scale, delta);
    }

    public virtual void UpdateAlpha(float delta)
    {
        if (mainSprite)
        {
            mainSprite.SetAlpha(Mathf.Lerp(fromData.alpha, toData.alpha, delta));
        }
    }
}

[Serializable]
public class EffectData
{
    public Vector3 position;
    public float rotate;
    public Vector3 scale;
    public float alpha;

    public EffectData()
    {
        position = Vector3.zero;
        rotate = 0;
        scale = Vector3.one;
        alpha = 1;
    }

    /// <summary>
    /// A null argument resets the fields to the same defaults the constructor uses.
    /// </summary>
    public void Init(EffectData e)
    {
        if(e == null)
        {
            position = Vector3.zero;
            rotate = 0;
            scale = Vector3.one;
            alpha = 1;
            return;
        }

        position = e.position;
        rotate = e.rotate;
        scale = e.scale;
        alpha = e.alpha;
    }
}

public static class Extention
{
    /// <summary>
    /// Color is a struct, so the changed copy has to be assigned back for the sprite to change.
    /// </summary>
    public static void SetAlpha (this SpriteRenderer sprite,float a)
    {
        Color c = sprite.color;

        c.a = a;

        sprite.color = c;
    }
}
