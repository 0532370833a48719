using System.Linq;
using UnityEngine;

/// <summary>
/// Sample usage of DirectTap.
/// </summary>
public class Sample : MonoBehaviour
{
    /// <summary>
    /// Application code to use.
    /// </summary>
    private string applicationCode = "YOUR_UNITY_APPLICATION_CODE";

    /// <summary>
    /// Set to true to setup DirectTap to staging mode.
    /// Set to false to setup DirectTap to production mode.
    /// </summary>
    private bool testMode = true;

    /// <summary>
    /// Called once at launch.
    /// Used to start DirectTap SDK and display an icon.
    /// </summary>
    void Start()
    {
        /**
         * Workaround to create a JNIEnv for native callbacks (ie. onStartWaiting and onShow)
         */
        if (Application.platform == RuntimePlatform.Android)
        {
            AndroidJNI.AttachCurrentThread();
        }

        writeLog("Start Direct-Tap SDK");
        // Sends the start JSON {'fullscreenOrientation':2, 'iconPosition':'bottom-left',
        // 'iconSize':100} with test mode on. The start is requested before the icon below is
        // shown.
        new DirectTapPluginAndroid.Starter(applicationCode) // Starter constructor with Direct-Tap application code
            .SetIconSize(100) 
            .SetIconPosition(DirectTapPluginAndroid.IconPositionBottomLeft)
            .SetFullScreenOrientation(DirectTapPluginAndroid.FullScreenOrientationPortrait)
            .SetTestMode(testMode)
            .Start();

        writeLog("Show Icon");
        // This Icon has its own configuration, so its JSON is only {'iconSize':75}. The
        // bottom-left position set on Starter is not carried into it.
        new DirectTapPluginAndroid.Icon()           // Icon constructor
            .SetIconSize(75)                        // Size of the icon used to display the overlay
            .Show();                                // Show the icon
    }

    /// <summary>
    /// Sets observers
    /// </summary>
    void OnEnable()
    {
        writeLog("OnEnable");
        // Subscribed in OnEnable, which Unity runs before Start, so the handlers exist before the
        // SDK is started.
        DirectTapPluginAndroid.onStartWaiting += DirectTapOnStartWaiting;
        DirectTapPluginAndroid.onShow += DirectTapOnShow;
        DirectTapPluginAndroid.onShowNotPossible += DirectTapOnShowNotPossible;
        DirectTapPluginAndroid.onDismiss += DirectTapOnDismiss;
        // Assigned rather than added: a single Func decides whether the wrapper quits, so this
        // replaces any earlier handler.
        DirectTapPluginAndroid.isQuitOnShowNotPossible = HandleDirectTapOnShowNotPossible;
    }

    /// <summary>
    /// Removes observers
    /// </summary>
    void OnDisable()
    {
        writeLog("OnDisable");
        DirectTapPluginAndroid.onStartWaiting -= DirectTapOnStartWaiting;
        DirectTapPluginAndroid.onShow -= DirectTapOnShow;
        DirectTapPluginAndroid.onShowNotPossible -= DirectTapOnShowNotPossible;
        DirectTapPluginAndroid.onDismiss -= DirectTapOnDismiss;
        DirectTapPluginAndroid.isQuitOnShowNotPossible = null;
    }

    /// <summary>
    /// Called when DirectTap SDK is waiting to be ready.
    /// </summary>
    public void DirectTapOnStartWaiting()
    {
        writeLog("Start waiting");
    }

    /// <summary>
    /// Called after the ad has been shown.
    /// </summary>
    public void DirectTapOnShow()
    {
        writeLog("Shown");
    }

    /// <summary>
    /// Called when an error occurs.
    /// </summary>
    /// <param name="cause">Cause of the error, is one of DirectTap.ShowErrorGUI, DirectTap.ShowErrorNoApplication,
    /// DirectTap.ShowNoticeAppliAllInstalled, DirectTap.ShowNoticeNotLoaded.</param>
    public void DirectTapOnShowNotPossible(int cause)
    {
        // Causes outside the four constants leave the message empty.
        string causeMessage = string.Empty;
        switch (cause)
        {
            case DirectTapPluginAndroid.ShowErrorGUI:
                causeMessage = "GUI error";
                break;
            case DirectTapPluginAndroid.ShowErrorNoApplication:
                causeMessage = "No applications";
                break;
            case DirectTapPluginAndroid.ShowNoticeAppliAllInstalled:
                causeMessage = "All applications installed";
                break;
            case DirectTapPluginAndroid.ShowNoticeNotLoaded:
                causeMessage = "Not yet fully loaded";
                break;
            default:
                break;
        }
        writeLog("Can't be shown because : " + causeMessage);
    }

    /// <summary>
    /// Quits for every cause and returns false, so the wrapper does not call Application.Quit a
    /// second time.
    /// </summary>
    public bool HandleDirectTapOnShowNotPossible(int cause)
    {
        Application.Quit();
        return false;
    }

    /// <summary>
    /// Called when the ad is dismissed.
    /// </summary>
    /// <param name="cause">Cause of the dismiss, is one of DirectTap.DismissBackButton,
    /// DirectTap.DismissCloseButton, DirectTap.DismissFinishButton,
    /// DirectTap.DismissOutSide, DirectTap.DismissOpenUrl or DirectTap.DismissDownload</param>
    public void DirectTapOnDismiss(int cause)
    {
        // Causes outside the six constants leave the message empty.
        string causeMessage = string.Empty;
        switch (cause)
        {
            case DirectTapPluginAndroid.DismissBackButton:
                causeMessage = "back button";
                break;
            case DirectTapPluginAndroid.DismissCloseButton:
                causeMessage = "close button";
                break;
            case DirectTapPluginAndroid.DismissFinishButton:
                causeMessage = "finish button";
                break;
            case DirectTapPluginAndroid.DismissDownload:
                causeMessage = "download";
                break;
            case DirectTapPluginAndroid.DismissOpenUrl:
                causeMessage = "open url";
                break;
            case DirectTapPluginAndroid.DismissOutside:
                causeMessage = "outside";
                break;
            default:
                break;
        }
        writeLog("Dismissed with " + causeMessage);
    }

    /// <summary>
    /// Adds DIRECTTAP_UNITY prefix to easily filter logs from DirectTap.
    /// </summary>
    /// <param name="log">Log to write.</param>
    private void writeLog(string log)
    {
        Debug.Log("DIRECTTAP_UNITY " + log);
    }

    private void OnGUI()
    {
        GUIStyle labelStyle = new GUIStyle();
        labelStyle.alignment = TextAnchor.MiddleCenter;
        labelStyle.normal.textColor = Color.white;
        labelStyle.wordWrap = true;
        float labelHeight = 60.0f;                      // Height of label
        float labelWidth = 300.0f;                      // Width of label
        float buttonHeight = 40.0f;                     // Height of button
        
        float labelY = 50.0f;                          // Vertical position of label (top of the screen)
        // Screen.width / 2 is integer division. For example, width 1081 gives 540, so labelX is
        // 540 - 150 = 390, centring the 300-wide column.
        float labelX = (Screen.width / 2) - (labelWidth / 2);   // Horizontal position of label  (center of the screen)
        // The title is drawn 40 high at y 50, using the button height.
        GUI.Label(new Rect(labelX, labelY, labelWidth, buttonHeight), "DirectTap Unity Sample App", labelStyle);

        // Rows step by 60 while buttons are 40 high, leaving 20-pixel gaps. The buttons start at y
        // 110, 170, 230, 290 and 350.
        labelY += labelHeight;    // Moves to next location to display buttons
        /**
         * Button to show FullScreen which uses listeners
         */
        if (GUI.Button(new Rect(labelX, labelY, labelWidth, buttonHeight), "Show FullScreen"))
        {
            writeLog("Show FullScreen overlay");
            new DirectTapPluginAndroid.FullScreen()
                .SetUseListener(true)       // Use listener to handle the DirectTap lifecycle
                .SetNoWait(false)                .Show();                    // Show the FullScreen
        }
        
        labelY += labelHeight;    // Moves to next location to display buttons
        
        /**
         * Button to show FullScreen without wait which uses listeners
         */
        if (GUI.Button(new Rect(labelX, labelY, labelWidth, buttonHeight), "Show FullScreen No Wait"))
        {
            writeLog("Show FullScreen overlay No Wait");
            new DirectTapPluginAndroid.FullScreen()
                .SetUseListener(true)       // Use listener to handle the DirectTap lifecycle
                .SetNoWait(true)
                .Show();                    // Show the FullScreen
        }
        
        labelY += labelHeight;    // Moves to next location to display buttons
        /**
         * Button to show FinishScreen which uses listeners
         */
        if (GUI.Button(new Rect(labelX, labelY, labelWidth, buttonHeight), "Show FinishScreen"))
        {
            writeLog("Show FinishScreen overlay");
            new DirectTapPluginAndroid.FinishScreen()
                .SetUseListener(true)       // Use listener to handle the DirectTap lifecycle
                .SetNoWait(false)
                .Show();                    // Show the FinishScreen
        }
        
        labelY += labelHeight;    // Moves to next location to display buttons
        
        /**
         * Button to show FinishScreen without wait which uses listeners
         */
        if (GUI.Button(new Rect(labelX, labelY, labelWidth, buttonHeight), "Show FinishScreen No Wait"))
        {
            writeLog("Show FinishScreen overlay No Wait");
            new DirectTapPluginAndroid.FinishScreen()
                .SetUseListener(true)       // Use listener to handle the DirectTap lifecycle
                .SetNoWait(true)
                .Show();                    // Show the FinishScreen
        }
        
        labelY += labelHeight;    // Moves to next location to display buttons
        /**
         * Button to hide the Icon
         */
        if (GUI.Button(new Rect(labelX, labelY, labelWidth, buttonHeight), "Dismiss Icon"))
        {
            writeLog("Dismiss Icon");
            DirectTapPluginAndroid.Icon.Dismiss();  // Dismiss and remove the icon
        }
    }

    private void Update()
    {
        // On Android the back key arrives as KeyCode.Escape. GetKeyUp fires once per release, so
        // one press requests one finish screen.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            writeLog("Show FinishScreen overlay No Wait when back is pressed");
            new DirectTapPluginAndroid.FinishScreen()
                .SetUseListener(true)       // Use listener to handle the DirectTap lifecycle
                .SetNoWait(true)            // Show only if ready
                .Show();                    // Show the FinishScreen
        }
    }
}
