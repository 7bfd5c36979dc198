/*
 * Scales the attached sprite once at start so it matches the main orthographic camera's view. Both
 * stretches it to fill the width and the height. LOCKXAXIS fits only the width and keeps the
 * current vertical scale.
 */
using UnityEngine;


public class Background : MonoBehaviour
{
    public ScaleType Type;

    void Start()
    {
        ResizeBackground();
    }

    private void ResizeBackground()
    {
        var sr  = GetComponent<SpriteRenderer>();
        sr.sprite.texture.filterMode = FilterMode.Point;
        var srSpriteSizeX = sr.sprite.bounds.size.x;
        var srSpriteSizeY = sr.sprite.bounds.size.y;

        float worldScreenHeight = Camera.main.orthographicSize * 2f;
        // World width is world height times the aspect ratio. For example, orthographicSize 5 on a
        // 1920x1080 screen gives a height of 10 and a width of 10 / 1080 * 1920 ≈ 17.78 units.
        float worldScreenWidth = worldScreenHeight / Screen.height * Screen.width;
        if (Type == ScaleType.Both)
        {
            transform.localScale = new Vector3(worldScreenWidth / srSpriteSizeX, worldScreenHeight / srSpriteSizeY, 1);
        }
        else if (Type == ScaleType.LOCKXAXIS)
        {
            transform.localScale = new Vector3(worldScreenWidth / srSpriteSizeX, transform.localScale.y, 1);
        }
    }
}

public enum ScaleType
{
    Both,
    LOCKXAXIS
}
