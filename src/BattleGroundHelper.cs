/*
 * Stretches the background quad, the first child, to fill the orthographic camera view, and swaps
 * its material to match the saved map. For example, orthographicSize 5 on a 1080x1920 screen gives
 * a height of 10 and a width of 10*1080/1920 = 5.625.
 */
using UnityEngine;

public class BattleGroundHelper : MonoBehaviour
{
    public static BattleGroundHelper instance;

    public GameObject battleGround;
    public MeshRenderer mesh;
    public Material[] bgMat;

    void OnEnable()
    {
        if (!battleGround)
        {
            battleGround = transform.GetChild(0).gameObject;
        }

        if (mesh == null)
        {
            mesh = battleGround.GetComponent<MeshRenderer>();
        }
    }

    public static void SetBackground()
    {
        // bgMat is indexed by the saved map number, so each map index needs a material.
        instance.mesh.material = instance.bgMat[GameManager.CurrMap];
    }

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        SetBattleGroundScale();
    }

    public void SetBattleGroundScale()
    {
        float worldScreenHeight = Camera.main.orthographicSize * 2;
        float worldScreenWidth = worldScreenHeight * Screen.width / Screen.height;

        battleGround.transform.localScale = new Vector2(worldScreenWidth, worldScreenHeight);
    }
}
