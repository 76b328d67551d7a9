// Stand-in for the vibration plug-in: a vibration is printed with its length instead of shaking a device.
using UnityEngine;

public static class Vibration
{
    public static void Vibrate(long milliseconds) => Host.Print($"vibrate: {milliseconds} ms");
}
