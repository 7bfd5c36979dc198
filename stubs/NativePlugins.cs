// Stand-ins for the phone's native dialog (MobileNativeMessage) and native share
// (SocialConnector): what the phone would show is printed.
using System;
using System.IO;

public class MobileNativeMessage
{
    public MobileNativeMessage(string title, string message)
    {
        Console.WriteLine("[dialog] " + title + " " + message);
    }
}

public static class SocialConnector
{
    public static void Share(string text, string url, string imagePath) =>
        Console.WriteLine("[share] " + text + " " + url + " " + imagePath + " " + (File.Exists(imagePath) ? new FileInfo(imagePath).Length + " bytes" : "missing"));
}
