using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// This plugin allows to integrate the DirectTap SDK on a Unity game.
/// It represents the Java wrapper of the android DirectTap SDK.
/// </summary>
public class DirectTapPluginAndroid : MonoBehaviour
{

    /// <summary>
    /// Reference to the android wrapper
    /// </summary>
    private static AndroidJavaClass directTap;

    /// <summary>
    /// Called when the wrapper is waiting for directTap to be ready
    /// </summary>
    public static event Action onStartWaiting;

    /// <summary>
    /// Called after displaying Advertisement
    /// </summary>
    public static event Action onShow;

    /// <summary>
    /// Called if there is an error when showing the Advertisement.
    /// Passes the cause of the error.
    /// </summary>
    public static event Action<int> onShowNotPossible;

    /// <summary>
    /// Called when the advertisement is dismissed.
    /// Passes the reason of the dismiss.
    /// </summary>
    public static event Action<int> onDismiss;

    /// <summary>
    /// Received when a show error cause it's the finish scenario. 
    /// It gives the possibility to the developer to handle this error and 
    /// not quit game following this callback, if the user handle it.  
    /// </summary>
    public static Func<int, bool> isQuitOnShowNotPossible;

    /// <summary>
    /// Full screen orientation auto
    /// </summary>
    public const int FullScreenOrientationAuto = 1;

    /// <summary>
    /// Full screen orientation portrait
    /// </summary>
    public const int FullScreenOrientationPortrait = 2;

    /// <summary>
    /// Full screen orientation landscape
    /// </summary>
    public const int FullScreenOrientationLandscape = 3;

    /// <summary>
    /// Icon orientation horizontal
    /// </summary>
    public const string IconOrientationHorizontal = "'horizontal'";
    /// <summary>
    /// Icon orientation vertical
    /// </summary>
    public const string IconOrientationVertical = "'vertical'";

    /// <summary>
    /// Icon position top
    /// </summary>
    public const string IconPositionTop = "'top'";
    /// <summary>
    /// Icon position bottom
    /// </summary>
    public const string IconPositionBottom = "'bottom'";
    /// <summary>
    /// Icon position left
    /// </summary>
    public const string IconPositionLeft = "'left'";
    /// <summary>
    /// Icon position right
    /// </summary>
    public const string IconPositionRight = "'right'";
    /// <summary>
    /// Icon position top left
    /// </summary>
    public const string IconPositionTopLeft = "'top-left'";
    /// <summary>
    /// Icon position top right
    /// </summary>
    public const string IconPositionTopRight = "'top-right'";
    /// <summary>
    /// Icon position bottom left
    /// </summary>
    public const string IconPositionBottomLeft = "'bottom-left'";
    /// <summary>
    /// Icon position bottom right
    /// </summary>
    public const string IconPositionBottomRight = "'bottom-right'";

    /// <summary>
    /// Error when showing : no application is present on device
    /// </summary>
    public const int ShowErrorNoApplication = 0;

    /// <summary>
    /// Error when showing : GUI error
    /// </summary>
    public const int ShowErrorGUI = 1;
    /// <summary>
    /// Cause when no more ad available; all installed
    /// </summary>
    public const int ShowNoticeAppliAllInstalled = 2;
    /// <summary>
    /// Cause when request is not filled. Device not loaded yet
    /// </summary>
    public const int ShowNoticeNotLoaded = 3;

    /// <summary>
    /// Dismiss cause back button
    /// </summary>
    public const int DismissBackButton = 0;
    /// <summary>
    /// Dismiss cause close button
    /// </summary>
    public const int DismissCloseButton = 1;
    /// <summary>
    /// Dismiss cause finish button
    /// </summary>
    public const int DismissFinishButton = 2;
    /// <summary>
    /// Dismiss cause outside
    /// </summary>
    public const int DismissOutside = 3;
    /// <summary>
    /// Dismiss cause url;
    /// </summary>
    public const int DismissOpenUrl = 4;
    /// <summary>
    /// User clicked the download button
    /// </summary>
    public const int DismissDownload = 5;

    /// <summary>
    /// A DirectTap object is always created with a unity game object.
    /// </summary>
    private void Awake()
    {
        // Callback messages from the Java side are addressed to a GameObject by name, so the name
        // is fixed to the type name "DirectTapPluginAndroid" before it is handed over. Renaming
        // the object afterwards means those messages no longer reach it.
        gameObject.name = GetType().ToString();
        // This must follow the rename above. Off Android it does nothing, so no callbacks arrive
        // there.
        SetCallbackHandler(gameObject.name);
        Debug.Log("DIRECTTAP_UNITY Wrapper sends message to " + gameObject.name);
        // Keeps the root object alive across scene loads, so the public DirectTapListener* methods
        // below still have a receiver after a scene change.
        DontDestroyOnLoad(this);
    }

    /// <summary>
    /// Subclass of Direct-Tap used to start it with a fluent API.
    /// </summary>
    public class Starter
    {

        /// <summary>
        /// Application code used to start Direct-Tap.
        /// </summary>
        private string applicationCode;

        /// <summary>
        /// Test mode used to start Direct-Tap.
        /// Used to set the api level to staging and show the demo reward.
        /// </summary>
        private bool testMode = false;

        /// <summary>
        /// Configuration used to start Direct-Tap.
        /// </summary>
        private Config configuration = new Config();

        /// <summary>
        /// Constructor called with a Direct-Tap application code.
        /// </summary>
        /// <param name="applicationCode">Direct-Tap application code to use.</param>
        public Starter(string applicationCode)
        {
            // Stored unchecked; a null or empty code is passed to the Java start call as is.
            this.applicationCode = applicationCode;
        }

        /// <summary>
        /// Sets the fullscreen orientation after calling fullscreen or
        /// finish screen.
        /// </summary>
        /// <param name="fullScreenOrientation">Orientation to use.
        /// Must be one of DirectTap.FullScreenOrientationAuto,
        /// DirectTap.FullScreenOrientationPortrait,
        /// DirectTap.FullScreenOrientationLandscape</param>
        /// <returns>Object to manage the starting of DirectTap.</returns>
        public Starter SetFullScreenOrientation(int fullScreenOrientation)
        {
            // Not validated here. ConvertToJSON leaves out any value other than 1, 2 or 3 without
            // error, and 0 means unset.
            configuration.fullScreenOrientation = fullScreenOrientation;
            return this;
        }

        /// <summary>
        /// Sets the orientation to use to display the icon.
        /// Can be either horizontal or vertical.
        /// </summary>
        /// <param name="iconOrientation">Icon orientation to use.
        /// Must be one of DirectTap.IconOrientationHorizontal,
        /// DirectTap.IconOrientationVertical.</param>
        /// <returns>Object to manage the display of the icon.</returns>
        public Starter SetIconOrientation(string iconOrientation)
        {
            // Must be one of the constants, single quotes included. ConvertToJSON uses exact,
            // case-sensitive equality and drops anything else, e.g. horizontal without quotes.
            configuration.iconOrientation = iconOrientation;
            return this;
        }

        /// <summary>
        /// Sets the positon of the icon.
        /// </summary>
        /// <param name="iconPosition">Icon position to use.
        /// Must be one of DirectTap.IconPositionTop,
        /// DirectTap.IconPositionBottom,
        /// DirectTap.IconPositionLeft,
        /// DirectTap.IconPositionRight,
        /// DirectTap.IconPositionTopLeft,
        /// DirectTap.IconPositionTopRight,
        /// DirectTap.IconPositionBottomLeft,
        /// DirectTap.IconPositionBottomRight.</param>
        /// <returns>Object to manage the display of the icon.</returns>
        public Starter SetIconPosition(string iconPosition)
        {
            // Same rule as orientation: a value outside the eight position constants is dropped
            // without error.
            configuration.iconPosition = iconPosition;
            return this;
        }

        /// <summary>
        /// Sets the size of the icon.
        /// Automatically rounds the icon size if it doesn't match a ppi.
        /// </summary>
        /// <param name="iconSize">Icon size in dps between 40 and half your screen size.</param>
        /// <returns>Object to manage the display of the icon.</returns>
        public Starter SetIconSize(int iconSize)
        {
            // The range in the summary is not enforced here. 0 is treated as unset and omitted;
            // any other value, negative included, is sent as given.
            configuration.iconSize = iconSize;
            return this;
        }

        /// <summary>
        /// Sets the number of displayed icons objects.
        /// </summary>
        /// <param name="iconNumber">Icon number to display.</param>
        /// <returns>Object to manage the display of the icon.</returns>
        public Starter SetIconNumber(int iconNumber)
        {
            // 0 is treated as unset and omitted, so zero icons can't be requested. Other values
            // are sent unchecked.
            configuration.iconNumber = iconNumber;
            return this;
        }

        /// <summary>
        /// Sets the switch to test mode.
        /// Not allowed in production!
        /// </summary>
        /// <param name="testMode">Activates test mode if true;
        /// deactivates test mode if false.</param>
        /// <returns>Object to manage the display of the icon.</returns>        
        public Starter SetTestMode(bool testMode)
        {
            // Passed straight to the Java start call; false unless set.
            this.testMode = testMode;
            return this;
        }

        /// <summary>
        /// Starts DirectTap using the configuration options specified.
        /// </summary>
        public void Start()
        {
            // The configuration is never null here, so it is always converted. With nothing set,
            // the JSON argument is an empty string rather than null.
            DirectTapPluginAndroid.Start(applicationCode, configuration, testMode);
        }
    }

    /// <summary>
    /// Subclass of DirectTap used to display fullscreen ads.
    /// </summary>
    public class FullScreen
    {
        /// <summary>
        /// Switch to use observers to manipulate Direct-Tap (recommanded).
        /// </summary>
        private bool useListener;

        /// <summary>
        /// Switch to show screen directly
        /// </summary>
        private bool noWait;

        /// <summary>
        /// Sets the switch to use listener in order to handle lifecycle event.
        /// </summary>
        /// <param name="useListener">If true (recommended), use the observers
        /// onStartWaiting, onShow, onShowNotPossible and onDismiss to interact with Direct-Tap.
        /// If false, use a thread to be informed of the lifecycle.</param>
        /// <returns>To build (manage) the fullscreen display.</returns>        
        public FullScreen SetUseListener(bool useListener)
        {
            this.useListener = useListener;
            return this;
        }

        /// <summary>
        /// Sets the full screen wait
        /// </summary>
        /// <param name="noWait">
        /// Will only show the full screen if ready
        /// </param>
        /// <returns>
        /// this
        /// </returns>
        public FullScreen SetNoWait(bool noWait)
        {
            this.noWait = noWait;
            return this;
        }

        /// <summary>
        /// Shows fullscreen ad.
        /// Can handle events with observers if wanted.
        /// </summary>
        public void Show()
        {
            // Goes straight to Java on each call. Both flags are false unless their setters were
            // called.
            ShowFullScreen(useListener, noWait);
        }
    }

    /// <summary>
    /// Subclass of Direct-Tap to use finish screen to conversion.
    /// </summary>
    public class FinishScreen
    {
        /// <summary>
        /// Switch to use observers to manipulate Direct-Tap (recommanded). 
        /// </summary>
        private bool useListener;

        /// <summary>
        /// Switch to show screen directly
        /// </summary>
        private bool noWait;

        /// <summary>
        /// Sets the switch to use listener in order to handle lifecycle event.
        /// </summary>
        /// <param name="useListener">If true (recommended), use the observers
        /// onStartWaiting, onShow, onShowNotPossible and onDismiss to interact with Direct-Tap.
        /// If false, use a thread to be informed of the lifecycle.</param>
        /// <returns>To build (manage) the finish screen display.</returns>
        public FinishScreen SetUseListener(bool useListener)
        {
            this.useListener = useListener;
            return this;
        }
    
        /// <summary>
        /// Sets the finish screen wait
        /// </summary>
        /// <param name="noWait">
        /// Will only show the full screen if ready
        /// </param>
        /// <returns>
        /// this
        /// </returns>
        public FinishScreen SetNoWait(bool noWait)
        {
            this.noWait = noWait;
            return this;
        }

        /// <summary>
        /// Shows finish screen ad.
        /// Can handle events with observers if wanted.
        /// </summary>
        public void Show()
        {
            ShowFinishScreen(useListener, noWait);
        }
    }

    /// <summary>
    /// Subclass of Direct-Tap to use the icon to display an overlay.
    /// </summary>
    public class Icon
    {
        /// <summary>
        /// Configuration used to starting Direct-Tap.
        /// </summary>
        private Config configuration = new Config();

        /// <summary>
        /// Sets the orientation to use to display the icon.
        /// Can be either horizontal or vertical.
        /// </summary>
        /// <param name="iconOrientation">Icon orientation to use.
        /// Must be one of DirectTap.IconOrientationHorizontal,
        /// DirectTap.IconOrientationVertical.</param>
        /// <returns>Object to manage the display of the icon.</returns>
        public Icon SetIconOrientation(string iconOrientation)
        {
            // This Icon's configuration is separate from the one given to Starter, so nothing set
            // there carries over. fullScreenOrientation stays 0, so it never appears in the icon
            // JSON.
            configuration.iconOrientation = iconOrientation;
            return this;
        }

        /// <summary>
        /// Sets the positon of the icon.
        /// </summary>
        /// <param name="iconPosition">Icon position to use.
        /// Must be one of DirectTap.IconPositionTop,
        /// DirectTap.IconPositionBottom,
        /// DirectTap.IconPositionLeft,
        /// DirectTap.IconPositionRight,
        /// DirectTap.IconPositionTopLeft,
        /// DirectTap.IconPositionTopRight,
        /// DirectTap.IconPositionBottomLeft,
        /// DirectTap.IconPositionBottomRight.</param>
        /// <returns>Object to manage the display of the icon.</returns>
        public Icon SetIconPosition(string iconPosition)
        {
            configuration.iconPosition = iconPosition;
            return this;
        }

        /// <summary>
        /// Sets the size of the icon.
        /// </summary>
        /// <param name="iconSize">Icon size in dps.</param>
        /// <returns>Object to manage the display of the icon.</returns>
        public Icon SetIconSize(int iconSize)
        {
            configuration.iconSize = iconSize;
            return this;
        }

        /// <summary>
        /// Sets the number of icons objects.
        /// </summary>
        /// <param name="iconNumber">Icon number to display.</param>
        /// <returns>Object to manage the display of the icon.</returns>
        public Icon SetIconNumber(int iconNumber)
        {
            configuration.iconNumber = iconNumber;
            return this;
        }

        /// <summary>
        /// Shows the icon.
        /// </summary>
        public void Show()
        {
            // Converted on every call, so the same Icon can be shown again after changing a
            // setter.
            ShowIcon(configuration);
        }

        /// <summary>
        /// Dismiss and remove icon from the screen.
        /// </summary>
        public static void Dismiss()
        {
            // Static, so no Icon instance is needed to dismiss.
            DirectTapPluginAndroid.DismissIcon();
        }
    }

    /// <summary>
    /// Subclass of Direct-Tap representing the configuration to use when
    /// starting Direct-Tap.
    /// </summary>
    protected class Config
    {

        /// <summary>
        /// Use this key to specify the fullscreen orientation.
        /// </summary>
        protected const string JsonKeyFullScreenOrientation = "'fullscreenOrientation'";

        /// <summary>
        /// Use this key to specify the icon orientation.
        /// </summary>
        protected const string JsonKeyIconOrientation = "'iconOrientation'";

        /// <summary>
        /// Use this key to specify the icon position.
        /// </summary>
        protected const string JsonKeyIconPosition = "'iconPosition'";

        /// <summary>
        /// Use this key to specify the icon size.
        /// </summary>
        protected const string JsonKeyIconSize = "'iconSize'";

        /// <summary>
        /// Use this key to specify the icon number.
        /// </summary>
        protected const string JsonKeyIconNumber = "'iconNumber'";

        /// <summary>
        /// Orientation to use for fullscreen or finish screen.
        /// One of DirectTap.FullScreenOrientationAuto,
        /// DirectTap.FullScreenOrientationPortrait,
        /// DirectTap.FullScreenOrientationLandscape.
        /// </summary>
        public int fullScreenOrientation;

        /// <summary>
        /// Orientation to use to display the icon.
        /// One of DirectTap.IconOrientationVertical,
        /// DirectTap.IconOrientationHorizontal.
        /// </summary>
        public string iconOrientation;

        /// <summary>
        /// Position to use to display the icon.
        /// One of DirectTap.IconPositionBottom,
        /// DirectTap.IconPositionTop,
        /// DirectTap.IconPositionLeft,
        /// DirectTap.IconPositionRight,
        /// DirectTap.IconPositionBottomLeft,
        /// DirectTap.IconPositionBottomRight,
        /// DirectTap.IconPositionTopLeft,
        /// DirectTap.IconPositionTopRight
        /// </summary>
        public string iconPosition;

        /// <summary>
        /// Number of icons to display.
        /// </summary>
        public int iconNumber;

        /// <summary>
        /// Size to use to display the icon in dps.
        /// </summary>
        public int iconSize;

        /// <summary>
        /// Converts the configuration to a JSON String.
        /// Used to starting Direct-Tap with JNI.
        /// </summary>
        /// <returns>A JSON string representing a JSONObject.</returns>
        public string ConvertToJSON()
        {
            // The output is JSON-like text with single-quoted names and string values, so the Java
            // parser must accept single quotes. Fields always appear in the order fullscreen
            // orientation, icon orientation, position, number, size. Example: orientation 2,
            // IconPositionBottomLeft and size 100 give {'fullscreenOrientation':2,
            // 'iconPosition':'bottom-left', 'iconSize':100}. With nothing set, the result is an
            // empty string.
            string configurationString = string.Empty;      // configuration string to build
            /**
             * Check configuration is not empty
             */
            if (fullScreenOrientation != 0 || iconOrientation != null || iconPosition != null || iconNumber != 0 || iconSize != 0)
            {
                // If only rejected values are set, e.g. fullScreenOrientation 7, the result is
                // "{}".
                configurationString += "{";
                /**
                 * Check full screen orientation has been configured
                 */
                if (fullScreenOrientation == FullScreenOrientationAuto ||
                    fullScreenOrientation == FullScreenOrientationPortrait ||
                    fullScreenOrientation == FullScreenOrientationLandscape)
                {
                    configurationString += JsonKeyFullScreenOrientation + ":" + fullScreenOrientation;
                }
                /** 
                 * Check icon orientation has been configured
                 */
                if (iconOrientation != null)
                {
                    if (iconOrientation.Equals(IconOrientationHorizontal) ||
                        iconOrientation.Equals(IconOrientationVertical))
                    {
                        // Right after "{" the length is 1, so a separator is added only once an
                        // earlier field has been written.
                        configurationString += (configurationString.Length > 1 ? ", " : "") +
                            JsonKeyIconOrientation + ":" + iconOrientation;
                    }
                }
                /**
                 * Check icon position has been configured
                 */
                if (iconPosition != null)
                {
                    // Contains uses default string equality, so the match is exact and
                    // case-sensitive.
                    string[] positions = { IconPositionTop, IconPositionBottom, IconPositionLeft,
                IconPositionRight, IconPositionTopLeft, IconPositionTopRight,
                IconPositionBottomLeft, IconPositionBottomRight };
                    if (positions.Contains(iconPosition))
                    {
                        configurationString += (configurationString.Length > 1 ? ", " : "") +
                            JsonKeyIconPosition + ":" + iconPosition;
                    }
                }
                /**
                 * Check icon number has been configured
                 */
                if (iconNumber != 0)
                {
                    // 0 means not set, so it is never sent.
                    configurationString += (configurationString.Length > 1 ? ", " : "") +
                        JsonKeyIconNumber + ":" + iconNumber;
                }
                /**
                 * Check icon size has been configured
                 */
                if (iconSize != 0)
                {
                    configurationString += (configurationString.Length > 1 ? ", " : "") +
                        JsonKeyIconSize + ":" + iconSize;
                }

                configurationString += "}";
            }
            return configurationString;
        }
    }

    /// <summary>
    /// Gets the DirectTap wrapper if it doesn't exist.
    /// </summary>
    private static AndroidJavaClass DirectTap
    {
        get
        {
            // Loaded lazily on first use and then cached. Off Android it stays null, so this log
            // line repeats on every access there and callers receive null.
            if (directTap == null)
            {
                Debug.Log("DIRECTTAP_UNITY Loading DirectTap Unity wrapper");
                if (Application.platform == RuntimePlatform.Android)
                {
                    // Must match the Java wrapper class name exactly.
                    directTap = new AndroidJavaClass("com.directtap.UnityWrapper");
                }
            }
            return directTap;
        }
    }

    /// <summary>
    /// Sets the Unity object name that will receive callback messages
    /// </summary>
    /// <param name="handlerName">Unity object name</param>
    private static void SetCallbackHandler(string handlerName)
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            // This is the only caller of DirectTap that checks the platform. Start, the Show
            // methods and DismissIcon expect to run on Android.
            DirectTap.CallStatic("setHandlerName", handlerName);
        }
    }

    /// <summary>
    /// Starts DirectTap SDK and allows it to be ready.
    /// </summary>
    /// <param name="applicationCode">Application code to use.</param>
    /// <param name="config">Configuration to use. Pass null if not used.</param>
    /// <param name="testMode">Set to true to set SDK to staging mode.</param>
    private static void Start(string applicationCode, Config config, bool testMode)
    {
        // A null config sends a null JSON argument. The nested builders always pass a non-null
        // Config, whose JSON may be an empty string.
        string configurationJSON = null;
        if (config != null)
        {
            configurationJSON = config.ConvertToJSON();
        }
        // Argument order and types must match the Java start method: code, JSON text, test flag.
        DirectTap.CallStatic("start", applicationCode, configurationJSON, testMode);
    }

    /// <summary>
    /// Shows a fullscreen ad.
    /// </summary>
    /// <param name="useListener">Uses observers to handle Direct-Tap lifecycle if true.</param>
    private static void ShowFullScreen(bool useListener, bool noWait)
    {
        // Argument order must match the Java method: listener flag, then noWait.
        DirectTap.CallStatic("showFullScreen", useListener, noWait);
    }

    /// <summary>
    /// Shows a finish screen ad.
    /// </summary>
    /// <param name="useListener">Uses observers to handle Direct-Tap lifecycle if true.</param>
    private static void ShowFinishScreen(bool useListener, bool noWait)
    {
        DirectTap.CallStatic("showFinishScreen", useListener, noWait);
    }

    /// <summary>
    /// Shows an ad icon.
    /// </summary>
    /// <param name="config">Configuration to use. Pass null if not used.</param>
    private static void ShowIcon(Config config)
    {
        string configurationJSON = null;
        if (config != null)
        {
            configurationJSON = config.ConvertToJSON();
        }
        DirectTap.CallStatic("showIcon", configurationJSON);
    }

    /// <summary>
    /// Dismisses an ad icon.
    /// </summary>
    private static void DismissIcon()
    {
        DirectTap.CallStatic("dismissIcon");
    }

    /// <summary>
    /// Called when the wrapper is waiting for DirectTap SDK to be ready.
    /// </summary>
    public void DirectTapListenerOnStartWaiting()
    {
        // The event is null when nothing is subscribed, and invoking it then would throw.
        if (onStartWaiting != null)
        {
            onStartWaiting();
        }
    }

    /// <summary>
    /// Called when the advertisement has just been shown.
    /// </summary>
    public void DirectTapListenerOnShow()
    {
        if (onShow != null)
        {
            onShow();
        }
    }

    /// <summary>
    /// Called when the advertisement can't be shown.
    /// Notifies the game with the cause of the error.
    /// </summary>
    /// <param name="cause">Cause of the error. Can be converted into an int to match.</param>
    public void DirectTapListenerOnShowNotPossibleOnFinish(string cause)
    {
        // Subscribers of onShowNotPossible are notified first. After that, isQuitOnShowNotPossible
        // decides whether the app quits.
        Debug.Log("DIRECTTAP_UNITY Wrapper called onShowNotPossible in finish context : cause [" + cause + "]");
        if (onShowNotPossible != null)
        {
            // A cause that can't be parsed is reported as ShowErrorNoApplication.
            int causeCode = ShowErrorNoApplication;
            try
            {
                // Convert.ToInt32 returns 0 for a null string, so a null cause reads as
                // ShowErrorNoApplication. Non-numeric or out-of-range text throws and is handled
                // below.
                causeCode = Convert.ToInt32(cause);
            }
            catch
            {
                Debug.Log("DIRECTTAP_UNITY Wrapper sends an incorrect cause [" + cause + "]");
            }
            onShowNotPossible(causeCode);
        }
        // The app quits unless a handler returns false. It also quits with no handler, or when the
        // cause can't be parsed or the handler throws.
        bool isQuit = true;
        if (isQuitOnShowNotPossible != null)
        {
            try
            {
                isQuit = isQuitOnShowNotPossible(Convert.ToInt32(cause));
            }
            catch
            {
                Debug.Log("DIRECTTAP_UNITY Wrapper sends an incorrect cause [" + cause + "]");
            }
        }
        if (isQuit)
        {
            // Application.Quit has no effect in the Editor.
            Application.Quit();
        }
    }

    /// <summary>
    /// Called when the advertisement can't be shown.
    /// Notifies the game with the cause of the error.
    /// </summary>
    /// <param name="cause">Cause of the error. Can be converted into an int to match.</param>
    public void DirectTapListenerOnShowNotPossible(string cause)
    {
        if (onShowNotPossible != null)
        {
            int causeCode = ShowErrorNoApplication;
            try
            {
                causeCode = Convert.ToInt32(cause);
            }
            catch
            {
                Debug.Log("DIRECTTAP_UNITY Wrapper sends an incorrect cause [" + cause + "]");
            }
            onShowNotPossible(causeCode);
        }
    }

    /// <summary>
    /// Called when the advertisement is dismissed.
    /// Notifies the game with the cause.
    /// </summary>
    /// <param name="cause">Cause of the dismiss. Can be converted into an int to match.</param>
    public void DirectTapListenerOnDismiss(string cause)
    {
        if (onDismiss != null)
        {
            /**
             * Notify that user cancel fullscreen
             */
            int causeCode = DismissCloseButton;
            try
            {
                // A null cause reads as 0, DismissBackButton. Text that doesn't parse falls to the
                // catch and is reported as DismissCloseButton.
                causeCode = Convert.ToInt32(cause);
            }
            catch
            {
                Debug.Log("DIRECTTAP_UNITY Wrapper sends an incorrect cause [" + cause + "]");
            }
            onDismiss(causeCode);
        }
    }
}
