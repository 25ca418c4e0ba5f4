/*
 * Fades a booster UISprite from transparent to opaque white over about one second each time its
 * object is enabled. Hiding it through SetActive(false) zeroes the alpha first, so the next show
 * starts from invisible.
 */
using UnityEngine;

public class BoostEffectAlpha : MonoBehaviour
{
    public UISprite boosterEffect;
    [SerializeField] private float lerp;
    private void Start()
    {
        lerp = 0;
        Update_SpriteRenderAlpha(0);
    }

    private void OnEnable()
    {
        lerp = 0;
    }

    private void Update()
    {
        // lerp grows by frame time and is held at 1, so alpha is 0.5 after half a second and stays
        // at 1 from one second on.
        lerp += Time.deltaTime;
        if (lerp >= 1)
            lerp = 1;

        Update_SpriteRenderAlpha(lerp);
    }

    void Update_SpriteRenderAlpha(float value)
    {
        boosterEffect.color = new Color(1, 1, 1, value);
    }

    public void SetActive(bool check)
    {
        if (check)
        {
            gameObject.SetActive(true);
        }
        else
        {
            Update_SpriteRenderAlpha(0);
            gameObject.SetActive(false);
        }
    }
}
