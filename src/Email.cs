/*
 * Opens the device's mail client with a prefilled feedback message. SendEmail plays a click sound
 * and logs a button event, then escapes the subject and body into a mailto URL.
 */
using UnityEngine;

public class Email : MonoBehaviour
{
    //your email to send feedback
    public string email = "feedback@studio.example";
    public string subject = "[FunnySoccer] Feedback";
    public string body = "Request some features: \n";

    public void SendEmail()
    {
        SoundManager.Instance.PlaySfx(SoundType.Click);
        //set up email subject and body content
        string escapedSubject = MyEscapeURL(subject);
        string escapedBody = MyEscapeURL(body);

        Singleton<FAManager>.Instance.OnClickButton("SendEmail");
        
        Application.OpenURL("mailto:" + email + "?subject=" + escapedSubject + "&body=" + escapedBody);
    }

    string MyEscapeURL(string url)
    {
        return WWW.EscapeURL(url).Replace("+", "%20");
    }
}
