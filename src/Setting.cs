/*
 * Settings panel that slides in to local y 0 and loads its music and sound toggles from the saved
 * profile. It slides out to 750 before deactivating, and it also offers purchase restoring.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class Setting : MonoBehaviour
{
    public RectTransform transform;
    public Toggle ToggleMusic;
    public Toggle ToggleSound;

    void Start()
    {
    }

    public void OnVisible()
    {
        transform.DOLocalMoveY(0f, 0.2f);

        // Assigning isOn raises the toggle's onValueChanged when the value differs, so any handler
        // wired to it runs again.
        ToggleMusic.isOn = Singleton<Profile>.Instance.MusicOn;
        ToggleSound.isOn = Singleton<Profile>.Instance.SoundOn;
    }

    public void OnInvisible()
    {
        transform.DOLocalMoveY(750, 0.2f).OnComplete(()=>{
            gameObject.SetActive(false);
        });
    }

    public void Close()
    {
        SoundManager.Instance.PlaySfx(SoundType.Click);
        // Goes through the GUI manager's reference rather than this instance.
        Singleton<GUIManager>.Instance.setting.OnInvisible();
    }


    public void BtnRestore()
    {
        SoundManager.Instance.PlaySfx(SoundType.Click);

        Singleton<IAPManager>.Instance.RestorePurchases();
    }
}
