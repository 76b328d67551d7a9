/*
 * Sends the player to outside pages, a share sheet or a mail client. Start fills the share subject
 * and body fields, overwriting inspector values; the share method reads them, while the feedback
 * mail builds its own escaped text.
 */
using UnityEngine;

public class SocialMedia : MonoBehaviour
{
    public string subject;
    public string body;

    // Use this for initialization
    void Start ()
    {
        subject = "Math Run";
        body = "Play this awesome game. Get it here http:// ";
    }

    public void More_Games()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
    }

    public void Rate_the_Game()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.examplestudio.teeterpro3d");
    }

    public void ShareTheGame()
    {
        // Builds an Android send intent of plain text carrying the subject and body, then starts
        // it from the activity that hosts the Unity player.
        AndroidJavaClass intentClass = new AndroidJavaClass ("android.content.Intent");
        AndroidJavaObject intentObject = new AndroidJavaObject ("android.content.Intent");

        intentObject.Call<AndroidJavaObject> ("setAction", intentClass.GetStatic<string> ("ACTION_SEND"));
        intentObject.Call<AndroidJavaObject> ("setType", "text/plain");
        intentObject.Call<AndroidJavaObject> ("putExtra", intentClass.GetStatic<string> ("EXTRA_SUBJECT"), subject);
        intentObject.Call<AndroidJavaObject> ("putExtra", intentClass.GetStatic<string> ("EXTRA_TEXT"), body);

        AndroidJavaClass unity = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject> ("currentActivity");

        currentActivity.Call ("startActivity", intentObject);
    }

    public void FB_LikePage()
    {
        Application.OpenURL("https://www.facebook.com/examplestudio");
    }

    public void GooglePlus_LikePage()
    {
        Application.OpenURL("https://plus.google.com/u/1/000000000000000000000");
    }

    public void FeeedbackEmail()
    {
        //change to your email address (the person who gets the player feedback by email)
        string email = "feedback@examplestudio.example";
        //change these if you want to, but it's optional. This is the text the player will see and send as a feedback
        string subject = MyEscapeURL("FEEDBACK/SUGGESTION");
        // These locals shadow the fields of the same name, so the mail text never changes what
        // ShareTheGame sends; device model and OS are appended for the reader.
        string body = MyEscapeURL("Please Enter your message here\n\n\n\n*********\n\nPlease Don't Modify This\n\nModel: " + SystemInfo.deviceModel + "\n\nOS: " + SystemInfo.operatingSystem + "\n\n*********");
        //open the email client
        Application.OpenURL("mailto:" + email + "?subject=" + subject + "&body=" + body);
    }

    string MyEscapeURL(string url)
    {
        // EscapeURL turns spaces into '+', which mailto links do not read as spaces; a literal '+'
        // is already escaped as %2B, so only space marks are replaced, turning "a b" into "a%20b".
        return WWW.EscapeURL(url).Replace("+", "%20");
    }
}
