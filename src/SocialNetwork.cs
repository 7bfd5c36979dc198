/*
 * Shares a screenshot with the app's store link. ShareImage logs a click and starts a coroutine
 * that captures the screen and, after a short wait, passes the image path to the native share
 * sheet.
 */
using UnityEngine;
using System.Collections;

public class SocialNetwork : MonoBehaviour
{
    string imagePath
    {
        get
        {
            // Must match where a bare file name passed to CaptureScreenshot is written on mobile.
            return Application.persistentDataPath + "/image.png";
        }
    }
  
    public void ShareImage()
    {
        Debug.Log("ShareImage");
        SoundManager.Instance.PlaySfx(SoundType.Click);
        Singleton<FAManager>.Instance.OnClickButton("ShareImage");
        StartCoroutine(SaveScreenshot());
    }

   
    IEnumerator SaveScreenshot()
    {
        // Waits until the frame is fully rendered, so the capture shows the finished frame.
        yield return new WaitForEndOfFrame();
        Application.CaptureScreenshot("image.png");
        // The screenshot file is written after this call returns, so the share waits half a second
        // for it to exist.
        yield return new WaitForSeconds(0.5f);
        SocialConnector.Share(Application.productName, GameConfig.GetAppUrl(), imagePath);
    }

}
