/*
 * Persists across scenes and saves a screenshot into a Screenshots folder every 50th frame,
 * upscaled by scaleFactor.
 */
using System;
using UnityEngine;

public class snapshot : MonoBehaviour
{
    static int frame;
    public int scaleFactor = 2;

    private void Awake()
    {
        DontDestroyOnLoad(this.gameObject);
    }

    void Update()
    {
        frame++;
        if(frame%50 == 0)
        {
            int unixTimestamp = (int)(DateTime.UtcNow.Subtract(new DateTime(1970, 1, 1))).TotalSeconds;
            // The name holds the output size and Unix seconds; a 1280x720 screen with factor 2
            // gives [2560x1440] followed by the timestamp.
            ScreenCapture.CaptureScreenshot("Screenshots/[" + (Screen.width * scaleFactor) + "x" + (Screen.height * scaleFactor) + "]" + unixTimestamp + ".png", scaleFactor);
        }

    }

    static int index = 0;
    [ContextMenu("MakeScr")]
    public void MakeScr()
    {
        int unixTimestamp = (int)(DateTime.UtcNow.Subtract(new DateTime(1970, 1, 1))).TotalSeconds;
        ScreenCapture.CaptureScreenshot(unixTimestamp + ".png", scaleFactor);

    }
}
