/*
 * Pause panel that slides to local y 0 when shown and to 750 when hidden. It deactivates itself
 * only after that slide completes. The resume, main menu and rematch buttons each start the slide
 * away, then hand control to the game or GUI manager.
 */
using DG.Tweening;
using UnityEngine;

public class Pause : MonoBehaviour
{
    /// <summary>
    /// This RectTransform is set in the inspector and hides the inherited transform property within
    /// this class.
    /// </summary>
    public RectTransform transform;

    public void BtnResume()
    {
        SoundManager.Instance.PlaySfx(SoundType.Click);

        OnInvisible();
        Singleton<GameManager>.Instance.Resume();
    }

    public void BtnMainMenu()
    {
        Singleton<GameManager>.Instance.SetObjectsVisible(false);
        SoundManager.Instance.PlaySfx(SoundType.Click);

        OnInvisible();
        Singleton<GUIManager>.Instance.ShowMainMenu();
    }

    public void BtnRematch()
    {
        SoundManager.Instance.PlaySfx(SoundType.Click);

        OnInvisible();

        Singleton<GameManager>.Instance.Rematch();
    }

    public void OnVisible()
    {
        transform.DOLocalMoveY(0f, 0.2f);
    }

    public void OnInvisible()
    {
        // Deactivating in OnComplete lets the slide finish before the panel disappears.
        transform.DOLocalMoveY(750, 0.2f).OnComplete(()=>{
            gameObject.SetActive(false);
        });
    }
}
