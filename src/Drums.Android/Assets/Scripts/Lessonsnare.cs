/*
 * Plays scripted drum lessons by stepping through a 14-row pattern grid on a repeating timer and
 * switching scene objects on for each hit. A setLessonN method fills the static curLesson rows,
 * the three frame tempos and curL. It then calls updateInvoke, which picks the frame rate for the
 * chosen tempo and schedules playDrums with InvokeRepeating. Each playDrums tick reads one column,
 * toggles the matching objects in gameObjects or gameObjects2, and wraps curFrame at maxLen.
 * FixedUpdate mirrors the running, mute and tempo state into the tempo, mute and play/stop
 * buttons, while stopLesson clears the grid and cancels the timer. All playback state is static,
 * so Awake must set instance and Start must build the arrays before any lesson, stop or tempo
 * call.
 */
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Meant as a single scene component. Awake publishes it through instance so the static methods can
/// schedule, cancel and log through it; a second copy would overwrite instance.
/// </summary>
public class Lessonsnare : MonoBehaviour {

    public GameObject cMenu;
    /// <summary>
    /// Although public, this is assigned in Start by looking the object up by name, not through the
    /// inspector.
    /// </summary>
    public static GameObject blockCanvas;
    //tempos
    public GameObject buttonTempo1;
    public GameObject buttonTempo2;
    public GameObject buttonTempo3;
    //mute / unmute
    public GameObject buttonMuteOn;
    public GameObject buttonMuteOff;
    //lesion play / stop
    public GameObject lessonPlay;
    public GameObject lessonStop;

    public static Lessonsnare instance;

    /// <summary>
    /// Holds the exact name of the last started setLessonN method, because resumeL passes it to
    /// Invoke, which looks the method up by name. Empty means no lesson has been chosen, and
    /// FixedUpdate then hides both play and stop buttons.
    /// </summary>
    public static string curL = string.Empty; // current lesson
    /// <summary>
    /// Only 1, 2 or 3 are ever assigned; the default 2 selects frameTempo2.
    /// </summary>
    private static int curTempo = 2;          // 1 - normal | 2 - mediam | 3 - fast
    /// <summary>
    /// Row i drives gameObjects[i] and gameObjects2[i], and each character is one frame: '1' shows
    /// the first object, '2' shows the second, anything else hides both.
    /// </summary>
    private static string[] curLesson;        // matrix
    private static GameObject[] gameObjects;  // narled para
    private static GameObject[] gameObjects2; // narislana para
    private static GameObject[] btnGameObjects; // buttons
    /// <summary>
    /// Taken from the length of row 0, so every row must be at least this long or playDrums throws
    /// an index exception.
    /// </summary>
    private static int maxLen = 0;            // len
    /// <summary>
    /// Column that the next playDrums tick reads, kept in the range 0 to maxLen-1.
    /// </summary>
    private static int curFrame = 0;          // current frame
    private static bool lessonRunnig = false; // Is running
    private static bool giveSound = false;    // Give sound
    /// <summary>
    /// Ticks per second for playDrums; 0 means updateInvoke schedules nothing.
    /// </summary>
    private static int frameRate = 0;         // Current play rate
    /// <summary>
    /// The three tempo rates are set by each lesson and zeroed by stopLesson.
    /// </summary>
    private static int frameTempo1 = 0;       // Play rate Normal
    private static int frameTempo2 = 0;       // Play rate Mediam
    private static int frameTempo3 = 0;       // Play rate Fast

    public GoogleAnalyticsV4 googleAnalytics;

    void Awake()
    {
        // Set here rather than in Start so the static methods have a target before any Start or UI
        // call runs.
        instance = this;
    }

	void Start()
    {
        lessonRunnig = false;

        // GameObject.Find returns only active objects, so Block-canvas and every LO/LO2 object
        // must be active when the scene loads. The references are kept here before the objects are
        // hidden, because once inactive they could not be found again.
        blockCanvas = GameObject.Find("Block-canvas");
        blockCanvas.SetActive(false);

        // Slot order must match the row order of curLesson; a name that is not found leaves a null
        // slot, which the null checks in turnOffAll and playDrums skip.
        gameObjects = new GameObject[14];
        gameObjects[0] = GameObject.Find("LO-Floor");
        gameObjects[1] = GameObject.Find("LO-Bass1");
        gameObjects[2] = GameObject.Find("LO-Bass2");
        gameObjects[3] = GameObject.Find("LO-Snare");
        gameObjects[4] = GameObject.Find("LO-Prehod1");
        gameObjects[5] = GameObject.Find("LO-Prehod2");
        gameObjects[6] = GameObject.Find("LO-Prehod3");
        gameObjects[7] = GameObject.Find("LO-Hihat");
        gameObjects[8] = GameObject.Find("LO-Crash");
        gameObjects[9] = GameObject.Find("LO-Ride");
        gameObjects[10] = GameObject.Find("LO-Hihat-open");
        gameObjects[11] = GameObject.Find("LO-Splash");
        gameObjects[12] = GameObject.Find("LO-Cowbell");
        gameObjects[13] = GameObject.Find("LO-Sticks");

        gameObjects2 = new GameObject[14];
        gameObjects2[0] = GameObject.Find("LO2-Floor");
        gameObjects2[1] = GameObject.Find("LO2-Bass1");
        gameObjects2[2] = GameObject.Find("LO2-Bass2");
        gameObjects2[3] = GameObject.Find("LO2-Snare");
        gameObjects2[4] = GameObject.Find("LO2-Prehod1");
        gameObjects2[5] = GameObject.Find("LO2-Prehod2");
        gameObjects2[6] = GameObject.Find("LO2-Prehod3");
        gameObjects2[7] = GameObject.Find("LO2-Hihat");
        gameObjects2[8] = GameObject.Find("LO2-Crash");
        gameObjects2[9] = GameObject.Find("LO2-Ride");
        gameObjects2[10] = GameObject.Find("LO2-Hihat-open");
        gameObjects2[11] = GameObject.Find("LO2-Splash");
        gameObjects2[12] = GameObject.Find("LO2-Cowbell");
        gameObjects2[13] = GameObject.Find("LO2-Sticks");

        turnOffAll();
        hideTempo();
        // Allocated after the lookups; the rows stay null until a setLesson method or stopLesson
        // fills them.
        curLesson = new string[14];
	}

    static void turnOffAll()
    {
        for (int i = 0; i < gameObjects.Length; i++)
        {
            // Unity's bool conversion treats a null or destroyed object as false, so missing slots
            // are skipped.
            if (gameObjects[i])
                gameObjects[i].SetActive(false);
        }

        for (int i = 0; i < gameObjects2.Length; i++)
        {
            if (gameObjects2[i])
                gameObjects2[i].SetActive(false);
        }
    }

    void hideTempo()
    {
        buttonTempo1.SetActive(false);
        buttonTempo2.SetActive(false);
        buttonTempo3.SetActive(false);
    }

    /// <summary>
    /// Shows the one tempo button that matches curTempo and also copies that tempo's rate into
    /// frameRate without rescheduling. FixedUpdate calls this on every step while a lesson runs.
    /// </summary>
    void showTempo()
    {
        hideTempo();

        if (curTempo == 1)
        {
            buttonTempo1.SetActive(true);
            frameRate = frameTempo1;
        }
        else
        {
            if (curTempo == 2)
            {
                buttonTempo2.SetActive(true);
                frameRate = frameTempo2;
            }
            else
            {
                if (curTempo == 3)
                {
                    buttonTempo3.SetActive(true);
                    frameRate = frameTempo3;
                }
            }
        }        
    }

    /// <summary>
    /// Changing tempo reschedules at once; curFrame is kept, so playback continues from the same
    /// column at the new rate. After stopLesson the frame tempos are 0, so nothing is scheduled.
    /// </summary>
    public void setTempo1()
    {
        curTempo = 1;
        updateInvoke();
    }
    public void setTempo2()
    {
        curTempo = 2;
        updateInvoke();
    }
    public void setTempo3()
    {
        curTempo = 3;
        updateInvoke();
    }

    /// <summary>
    /// Only stops the pointer-down events in playDrums; objects still light up on each hit. It also
    /// hides blockCanvas, which muteOff shows again.
    /// </summary>
    public void mute()
    {
        giveSound = false;
        blockCanvas.SetActive(false);
    }

    public void muteOff()
    {
        giveSound = true;
        blockCanvas.SetActive(true);
    }

    /// <summary>
    /// Instance wrapper so a UI event can reach the static stopLesson.
    /// </summary>
    public void stopL()
    {
        stopLesson();
    }

    public void resumeL()
    {
        // Invoke calls the lesson method by name with no delay. That method resets curFrame to 0
        // and giveSound to true, so resuming restarts from the first frame with sound on.
        if(curL != string.Empty)
            Invoke(curL, 0);
    }

    /// <summary>
    /// Needs Start to have run, for curLesson and blockCanvas, and instance to be set for the
    /// analytics call.
    /// </summary>
    public static void stopLesson()
    {
        // Single-character rows keep every row non-null, so maxLen becomes 1 and any later read of
        // column 0 stays in range.
        curLesson[0] = "0";
        curLesson[1] = "0";
        curLesson[2] = "0";
        curLesson[3] = "0";
        curLesson[4] = "0";
        curLesson[5] = "0";
        curLesson[6] = "0";
        curLesson[7] = "0";
        curLesson[8] = "0";
        curLesson[9] = "0";
        curLesson[10] = "0";
        curLesson[11] = "0";
        curLesson[12] = "0";
        curLesson[13] = "0";
        maxLen = curLesson[0].Length;
        curFrame = 0;
        lessonRunnig = false;
        giveSound = false;
        blockCanvas.SetActive(false);
        turnOffAll();

        // Zeroing the tempos means a tempo button pressed after stopping schedules nothing until a
        // lesson sets them again.
        frameRate = 0;
        frameTempo1 = 0;
        frameTempo2 = 0;
        frameTempo3 = 0;

        // Cancelled after the state reset; playDrums also checks lessonRunnig, so any tick still
        // pending does nothing.
        stopInvoke();

        instance.googleAnalytics.LogEvent(new EventHitBuilder().SetEventCategory("Lesson").SetEventAction("Stopped / Paused"));
    }
        
    // (4/4 beat) Lesson 1 (12)
    public void setLesson1()
    {
        // Twelve frames. At medium tempo (6 per second) each frame lasts about 0.167 s, so the
        // loop repeats every 2 s. Row 7's alternating pattern hides the object on odd frames, so
        // every even frame counts as a fresh hit.
        curL = "setLesson1";
        curLesson[0] = "000000000000";
        curLesson[1] = "000000100000";
        curLesson[2] = "000000000000";
        curLesson[3] = "100000000000";
        curLesson[4] = "000000000000";
        curLesson[5] = "000000000000";
        curLesson[6] = "000000000000";
        curLesson[7] = "101010101010";
        curLesson[8] = "000000000000";
        curLesson[9] = "000000000000";
        curLesson[10] = "000000000000";
        curLesson[11] = "000000000000";
        curLesson[12] = "000000000000";
        curLesson[13] = "000000000000";
        // Every row of a lesson must have the same length as row 0, which sets the loop length.
        maxLen = curLesson[0].Length;
        curFrame = 0;

        lessonRunnig = true;
        giveSound = true;

        //Play Rate
        //normal 1/3
        //medium 1/6
        //fast 1/12
        frameTempo1 = 3;
        frameTempo2 = 6;
        frameTempo3 = 12;

        // Menus are closed and blockCanvas is shown before scheduling. InvokeRepeating starts with
        // no delay, so frame 0 plays at once.
        cMenu.GetComponent<CustomMenu>().closeMenus();
        blockCanvas.SetActive(true);
        updateInvoke();

        // The action is the lesson number alone, for example "setLesson1" becomes "1".
        instance.googleAnalytics.LogEvent(new EventHitBuilder().SetEventCategory("Lesson").SetEventAction(curL.Replace("setLesson", string.Empty)));
    }

    // (3/8 beat) Lesson 2 (24)
    public void setLesson2()
    {
        // Twenty-four frames. At the fast tempo of 8 per second each frame lasts 0.125 s, so the
        // loop repeats every 3 s.
        curL = "setLesson2";
        curLesson[0] = "000000000000000000000000";
        curLesson[1] = "100000000000100101000000";
        curLesson[2] = "000000000000000000000000";
        curLesson[3] = "000000100000000000100000";
        curLesson[4] = "000000000000000000000000";
        curLesson[5] = "000000000000000000000000";
        curLesson[6] = "000000000000000000000000";
        curLesson[7] = "101010101010101010101010";
        curLesson[8] = "000000000000000000000000";
        curLesson[9] = "000000000000000000000000";
        curLesson[10] = "000000000000000000000000";
        curLesson[11] = "000000000000000000000000";
        curLesson[12] = "000000000000000000000000";
        curLesson[13] = "000000000000000000000000";
        maxLen = curLesson[0].Length;
        curFrame = 0;

        lessonRunnig = true;
        giveSound = true;

        //Play Rate
        //normal 1/3
        //medium 1/6
        //fast 1/8
        frameTempo1 = 3;
        frameTempo2 = 6;
        frameTempo3 = 8;

        cMenu.GetComponent<CustomMenu>().closeMenus();
        blockCanvas.SetActive(true);
        updateInvoke();

        instance.googleAnalytics.LogEvent(new EventHitBuilder().SetEventCategory("Lesson").SetEventAction(curL.Replace("setLesson", string.Empty)));
    }

    // (2/4 beat) Lesson 3 (12)
    public void setLesson3()
    {
        // At the normal tempo of 2 per second each of the 12 frames lasts 0.5 s, a 6 s loop. Rows
        // 1 and 7 hit on odd frames and row 3 on even frames.
        curL = "setLesson3";
        curLesson[0] = "000000000000";
        curLesson[1] = "010101010101";
        curLesson[2] = "000000000000";
        curLesson[3] = "101010101010";
        curLesson[4] = "000000000000";
        curLesson[5] = "000000000000";
        curLesson[6] = "000000000000";
        curLesson[7] = "010101010101";
        curLesson[8] = "000000000000";
        curLesson[9] = "000000000000";
        curLesson[10] = "000000000000";
        curLesson[11] = "000000000000";
        curLesson[12] = "000000000000";
        curLesson[13] = "000000000000";
        maxLen = curLesson[0].Length;
        curFrame = 0;

        lessonRunnig = true;
        giveSound = true;

        //Play Rate
        //normal 1/2
        //medium 1/3
        //fast 1/6
        frameTempo1 = 2;
        frameTempo2 = 3;
        frameTempo3 = 6;

        cMenu.GetComponent<CustomMenu>().closeMenus();
        blockCanvas.SetActive(true);
        updateInvoke();

        instance.googleAnalytics.LogEvent(new EventHitBuilder().SetEventCategory("Lesson").SetEventAction(curL.Replace("setLesson", string.Empty)));
    }

    // (4/4 beat) Lesson 4 (16)
    public void setLesson4()
    {
        // Sixteen frames, with row 9 driving the LO-Ride and LO2-Ride objects. At medium tempo 6
        // the loop lasts about 2.67 s.
        curL = "setLesson4";
        curLesson[0] = "0000000000000000";
        curLesson[1] = "0010100000000000";
        curLesson[2] = "0000000000000000";
        curLesson[3] = "0000000010100101";
        curLesson[4] = "0000000000000000";
        curLesson[5] = "0000000000000000";
        curLesson[6] = "0000000000000000";
        curLesson[7] = "0000000000000000";
        curLesson[8] = "0000000000000000";
        curLesson[9] = "1010101010101010";
        curLesson[10] = "0000000000000000";
        curLesson[11] = "0000000000000000";
        curLesson[12] = "0000000000000000";
        curLesson[13] = "0000000000000000";
        maxLen = curLesson[0].Length;
        curFrame = 0;

        lessonRunnig = true;
        giveSound = true;

        //Play Rate
        //normal 1/3
        //medium 1/6
        //fast 1/8
        frameTempo1 = 3;
        frameTempo2 = 6;
        frameTempo3 = 8;

        cMenu.GetComponent<CustomMenu>().closeMenus();
        blockCanvas.SetActive(true);
        updateInvoke();

        instance.googleAnalytics.LogEvent(new EventHitBuilder().SetEventCategory("Lesson").SetEventAction(curL.Replace("setLesson", string.Empty)));
    }

    // (2/4 beat) Lesson 5 (16)
    public void setLesson5()
    {
        // Row 3 hits on odd frames while row 9 hits on even frames, so the two objects alternate
        // each tick.
        curL = "setLesson5";
        curLesson[0] = "0000000000000000";
        curLesson[1] = "1000100010001000";
        curLesson[2] = "0000000000000000";
        curLesson[3] = "0101010101010101";
        curLesson[4] = "0000000000000000";
        curLesson[5] = "0000000000000000";
        curLesson[6] = "0000000000000000";
        curLesson[7] = "0000000000000000";
        curLesson[8] = "0000000000000000";
        curLesson[9] = "1010101010101010";
        curLesson[10] = "0000000000000000";
        curLesson[11] = "0000000000000000";
        curLesson[12] = "0000000000000000";
        curLesson[13] = "0000000000000000";
        maxLen = curLesson[0].Length;
        curFrame = 0;

        lessonRunnig = true;
        giveSound = true;

        //Play Rate
        //normal 1/3
        //medium 1/6
        //fast 1/8
        frameTempo1 = 3;
        frameTempo2 = 6;
        frameTempo3 = 8;

        cMenu.GetComponent<CustomMenu>().closeMenus();
        blockCanvas.SetActive(true);
        updateInvoke();

        instance.googleAnalytics.LogEvent(new EventHitBuilder().SetEventCategory("Lesson").SetEventAction(curL.Replace("setLesson", string.Empty)));
    }

    // (9/16)  (32)
    public void setLesson6()
    {
        // Thirty-two frames with tempos of 2, 4 and 6. At medium tempo each frame lasts 0.25 s, an
        // 8 s loop. Row 11 hits on the frames between row 7's hits.
        curL = "setLesson6";
        curLesson[0] = "00000000000000000000000000000000";
        curLesson[1] = "10001010100000001000101010101000";
        curLesson[2] = "00000000000000000000000000000000";
        curLesson[3] = "00010101010000010001010101000001";
        curLesson[4] = "00000000000000000000000000000000";
        curLesson[5] = "00000000000000000000000000000000";
        curLesson[6] = "00000000000000000000000000000000";
        curLesson[7] = "10101010101010101010101010101010";
        curLesson[8] = "00000000000010100000000000001000";
        curLesson[9] = "00000000000000000000000000000000";
        curLesson[10] = "00000000000000000000000000000000";
        curLesson[11] = "01010101010101010101010101010101";
        curLesson[12] = "00000000000000000000000000000000";
        curLesson[13] = "00000000000000000000000000000000";
        maxLen = curLesson[0].Length;
        curFrame = 0;

        lessonRunnig = true;
        giveSound = true;

        //Play Rate
        //normal 1/2
        //medium 1/4
        //fast 1/6
        frameTempo1 = 2;
        frameTempo2 = 4;
        frameTempo3 = 6;

        cMenu.GetComponent<CustomMenu>().closeMenus();
        blockCanvas.SetActive(true);
        updateInvoke();

        instance.googleAnalytics.LogEvent(new EventHitBuilder().SetEventCategory("Lesson").SetEventAction(curL.Replace("setLesson", string.Empty)));
    }

    // Lesson 7 (8)
    public void setLesson7()
    {
        // Eight frames. At the fast tempo of 5 per second each frame lasts 0.2 s, a 1.6 s loop.
        // Rows 11 and 12 alternate on every frame.
        curL = "setLesson7";
        curLesson[0] = "00000000";
        curLesson[1] = "10000000";
        curLesson[2] = "00000000";
        curLesson[3] = "00001000";
        curLesson[4] = "00000000";
        curLesson[5] = "00000000";
        curLesson[6] = "00000101";
        curLesson[7] = "00000000";
        curLesson[8] = "00000000";
        curLesson[9] = "00000000";
        curLesson[10] = "00000000";
        curLesson[11] = "01010101";
        curLesson[12] = "10101010";
        curLesson[13] = "00000000";
        maxLen = curLesson[0].Length;
        curFrame = 0;

        lessonRunnig = true;
        giveSound = true;

        //Play Rate
        //normal 1/2
        //medium 1/3
        //fast 1/5
        frameTempo1 = 2;
        frameTempo2 = 3;
        frameTempo3 = 5;

        cMenu.GetComponent<CustomMenu>().closeMenus();
        blockCanvas.SetActive(true);
        updateInvoke();

        instance.googleAnalytics.LogEvent(new EventHitBuilder().SetEventCategory("Lesson").SetEventAction(curL.Replace("setLesson", string.Empty)));
    }

    //Advanced 8d n 16th
    public void setLesson8()
    {
        // Row 13 drives the LO-Sticks objects. At the fast tempo of 12 a frame lasts about 0.083
        // s, so the 32 frames take about 2.67 s.
        curL = "setLesson8";
        curLesson[0] = "00000000000000000000000000000000";
        curLesson[1] = "00000000100000000000000010000000";
        curLesson[2] = "00000000000000000000000000000000";
        curLesson[3] = "00000000000000000000000000000000";
        curLesson[4] = "00000000000000000000000000000000";
        curLesson[5] = "00000000000000000000000000000000";
        curLesson[6] = "00000000000000000000000000000000";
        curLesson[7] = "10101010101010101010101010101010";
        curLesson[8] = "00000000000000000000000000000000";
        curLesson[9] = "00000000000000000000000000000000";
        curLesson[10] = "00000000000000000000000000000000";
        curLesson[11] = "00000000000000000000000000000000";
        curLesson[12] = "00000000000000000000000000000000";
        curLesson[13] = "00001010000010000000101000001000";
        maxLen = curLesson[0].Length;
        curFrame = 0;

        lessonRunnig = true;
        giveSound = true;

        //Play Rate
        //normal 1/4
        //medium 1/8
        //fast 1/12
        frameTempo1 = 4;
        frameTempo2 = 8;
        frameTempo3 = 12;

        cMenu.GetComponent<CustomMenu>().closeMenus();
        blockCanvas.SetActive(true);
        updateInvoke();

        instance.googleAnalytics.LogEvent(new EventHitBuilder().SetEventCategory("Lesson").SetEventAction(curL.Replace("setLesson", string.Empty)));
    }

    //Advanced 16th
    public void setLesson9()
    {
        // Row 7 hits every fourth frame; the zeros between hits keep the object hidden for three
        // ticks.
        curL = "setLesson9";
        curLesson[0] = "00000000000000000000000000000000";
        curLesson[1] = "10000000000000101000000000000000";
        curLesson[2] = "00000000000000000000000000000000";
        curLesson[3] = "00000000100000000000000010001010";
        curLesson[4] = "00000000000000000000000000000000";
        curLesson[5] = "00000000000000000000000000000000";
        curLesson[6] = "00000000000000000000000000000000";
        curLesson[7] = "10001000100010001000100010001000";
        curLesson[8] = "00000000000000000000000000000000";
        curLesson[9] = "00000000000000000000000000000000";
        curLesson[10] = "00000000000000000000000000000000";
        curLesson[11] = "00000000000000000000000000000000";
        curLesson[12] = "10001000000000001000100000100000";
        curLesson[13] = "00000000000000000000000000000000";
        maxLen = curLesson[0].Length;
        curFrame = 0;

        lessonRunnig = true;
        giveSound = true;

        //Play Rate
        //normal 1/4
        //medium 1/8
        //fast 1/12
        frameTempo1 = 4;
        frameTempo2 = 8;
        frameTempo3 = 12;

        cMenu.GetComponent<CustomMenu>().closeMenus();
        blockCanvas.SetActive(true);
        updateInvoke();

        instance.googleAnalytics.LogEvent(new EventHitBuilder().SetEventCategory("Lesson").SetEventAction(curL.Replace("setLesson", string.Empty)));
    }

    //Advanced 16th + prehodi
    public void setLesson10()
    {
        // Row 6 adds hits only on frames 28 and 30, near the end of the 32-frame loop.
        curL = "setLesson10";
        curLesson[0] = "00000000000000000000000000000000";
        curLesson[1] = "10000010100000101000001010000010";
        curLesson[2] = "00000000000000000000000000000000";
        curLesson[3] = "00000000000000000000000000000000";
        curLesson[4] = "00000000000000000000000000000000";
        curLesson[5] = "00000000000000000000000000000000";
        curLesson[6] = "00000000000000000000000000001010";
        curLesson[7] = "10001010100010101000101010001010";
        curLesson[8] = "00000000000000000000000000000000";
        curLesson[9] = "00000000000000000000000000000000";
        curLesson[10] = "00000000000000000000000000000000";
        curLesson[11] = "00000000000000000000000000000000";
        curLesson[12] = "00000000000000000000000000000000";
        curLesson[13] = "00001000001000001000000000000000";
        maxLen = curLesson[0].Length;
        curFrame = 0;

        lessonRunnig = true;
        giveSound = true;

        //Play Rate
        //normal 1/4
        //medium 1/8
        //fast 1/12
        frameTempo1 = 4;
        frameTempo2 = 8;
        frameTempo3 = 12;

        cMenu.GetComponent<CustomMenu>().closeMenus();
        blockCanvas.SetActive(true);
        updateInvoke();

        instance.googleAnalytics.LogEvent(new EventHitBuilder().SetEventCategory("Lesson").SetEventAction(curL.Replace("setLesson", string.Empty)));
    }

    //Advanced 8d n 16th
    public void setLesson11()
    {
        // Row 11 hits only on frame 0, and row 3 hits every second frame through the middle of the
        // loop.
        curL = "setLesson11";        
        curLesson[0] = "00000000000000000000000000000000";
        curLesson[1] = "10000000100000001000000010000000";
        curLesson[2] = "00000000000000000000000000000000";
        curLesson[3] = "10001000100010101010101010001000";
        curLesson[4] = "00000000000000000000000000000000";
        curLesson[5] = "00000000000000000000000000000000";
        curLesson[6] = "00000000000000000000000000000000";
        curLesson[7] = "00000000000000000000000000000000";
        curLesson[8] = "00000000000000000000000000000000";
        curLesson[9] = "00000000000000000000000000000000";
        curLesson[10] = "00000000000000000000000000000000";
        curLesson[11] = "10000000000000000000000000000000";
        curLesson[12] = "00000000000000000000000000000000";
        curLesson[13] = "00000000000000000000000000000000";
        maxLen = curLesson[0].Length;
        curFrame = 0;

        lessonRunnig = true;
        giveSound = true;

        //Play Rate
        //normal 1/4
        //medium 1/8
        //fast 1/10
        frameTempo1 = 4;
        frameTempo2 = 8;
        frameTempo3 = 10;

        cMenu.GetComponent<CustomMenu>().closeMenus();
        blockCanvas.SetActive(true);
        updateInvoke();

        instance.googleAnalytics.LogEvent(new EventHitBuilder().SetEventCategory("Lesson").SetEventAction(curL.Replace("setLesson", string.Empty)));
    }

    //Advanced 8d n 16th n Shatrok
    public void setLesson12()
    {
        // Fast tempo 10 gives 0.1 s per frame, so the 32 frames repeat every 3.2 s.
        curL = "setLesson12";
        curLesson[0] = "00000000000000000000000000000000";
        curLesson[1] = "10000010000000001000001000001000";
        curLesson[2] = "00000000000000000000000000000000";
        curLesson[3] = "00000000100000000000000010000000";
        curLesson[4] = "00000000000000000000000000000000";
        curLesson[5] = "00000000000000000000000000000000";
        curLesson[6] = "00000000000000000000000000000000";
        curLesson[7] = "10101010101010101010101010101010";
        curLesson[8] = "00000000000000000000000000000000";
        curLesson[9] = "00000000000000000000000000000000";
        curLesson[10] = "00000000000000000000000000000000";
        curLesson[11] = "00000000000000000000000000000000";
        curLesson[12] = "00000000000000000000000000000000";
        curLesson[13] = "00000000000000000000000000000000";
        maxLen = curLesson[0].Length;
        curFrame = 0;

        lessonRunnig = true;
        giveSound = true;

        //Play Rate
        //normal 1/4
        //medium 1/8
        //fast 1/10
        frameTempo1 = 4;
        frameTempo2 = 8;
        frameTempo3 = 10;

        cMenu.GetComponent<CustomMenu>().closeMenus();
        blockCanvas.SetActive(true);
        updateInvoke();

        instance.googleAnalytics.LogEvent(new EventHitBuilder().SetEventCategory("Lesson").SetEventAction(curL.Replace("setLesson", string.Empty)));
    }

    /// <summary>
    /// Rebuilds the button visibility on every fixed step: it hides each group, then shows only the
    /// button the current state asks for. A button set elsewhere is overwritten on the next step.
    /// </summary>
    void FixedUpdate()
    {
        if (lessonRunnig)
        {
            showTempo();

            buttonMuteOn.SetActive(false);
            buttonMuteOff.SetActive(false);

            lessonPlay.SetActive(false);
            lessonStop.SetActive(false);

            // The mute-on button is visible while sound is on, and the mute-off button while it is
            // off.
            if (giveSound)
            {
                buttonMuteOn.SetActive(true);
            }
            else
            {
                buttonMuteOff.SetActive(true);
            }

            // The stop button appears only when a lesson name is set.
            if (curL != string.Empty)
            {
                lessonStop.SetActive(true);
            }
        }
        else
        {
            // When stopped, the tempo buttons are hidden and the play button appears only if curL
            // names a lesson that resumeL can restart.
            hideTempo();

            buttonMuteOn.SetActive(false);
            buttonMuteOff.SetActive(false);

            lessonPlay.SetActive(false);
            lessonStop.SetActive(false);

            if (curL != string.Empty)
            {
                lessonPlay.SetActive(true);
            }

        }
    }

    /// <summary>
    /// Checks instance so a call made before Awake, or after the component is destroyed, does
    /// nothing. It cancels only the playDrums timer.
    /// </summary>
    public static void stopInvoke()
    {
        if(instance)
            instance.CancelInvoke("playDrums");
    }

    /// <summary>
    /// Example: with curTempo 2 in lesson 1, frameRate becomes frameTempo2 = 6, the interval is 1/6
    /// ≈ 0.167 s, and playDrums repeats at that interval starting at once.
    /// </summary>
    public static void updateInvoke()
    {
        //1 - normal | 2 - mediam | 3 - fast
        if (curTempo == 1)
        {
            frameRate = frameTempo1;
        }
        else
        {
            if (curTempo == 2)
            {
                frameRate = frameTempo2;
            }
            else
            {
                if (curTempo == 3)
                {
                    frameRate = frameTempo3;
                }
            }
        }

        // After stopLesson every tempo is 0, so this skips scheduling and any previous timer stays
        // cancelled.
        if (frameRate > 0)
        {
            // The cast makes this a float division; integer division would give 0 for any rate
            // above 1.
            float playRate = (float)1 / frameRate;

            Debug.Log("playRate: " + playRate);

            if (instance)
            {
                // Cancelling first keeps only one repeating timer. Without it, each tempo or
                // lesson change would add another, and ticks would multiply.
                stopInvoke();
                instance.InvokeRepeating("playDrums", 0, playRate);
            }
        }
    }

    /// <summary>
    /// Runs once per scheduled tick and reads column curFrame from every row.
    /// </summary>
    private void playDrums()
    {        
        if (lessonRunnig)
        {
            //set drumms played
            for (int i = 0; i < curLesson.Length; i++)
            {
                // The character is compared as a one-letter string.
                if (curLesson[i][curFrame].ToString() == "1")
                {
                    // For '1', the second object is hidden and the first is shown only if it was
                    // inactive. The pointer-down event therefore fires only on a change from
                    // inactive to active, so a row with "11" sounds once, not twice.
                    if (gameObjects2[i])
                    {
                        if (gameObjects2[i].activeSelf)
                        {
                            gameObjects2[i].SetActive(false);
                        }
                    }
                    if (gameObjects[i])
                    {
                        if (!gameObjects[i].activeSelf)
                        {
                            gameObjects[i].SetActive(true);

                            if (giveSound)
                            {
                                // Sends a synthetic pointer-down to the object as if it had been
                                // tapped; whatever handler it carries does the sound.
                                var pointerData = new PointerEventData(EventSystem.current);
                                ExecuteEvents.Execute(gameObjects[i].gameObject, pointerData, ExecuteEvents.pointerDownHandler);
                            }
                        }
                    }
                }
                else
                {
                    // For '2', the first object is hidden and the second shown, with no pointer
                    // event.
                    if (curLesson[i][curFrame].ToString() == "2")
                    {
                        if (gameObjects[i])
                        {
                            if (gameObjects[i].activeSelf)
                            {
                                gameObjects[i].SetActive(false);
                            }
                        }
                        if (gameObjects2[i])
                        {
                            if (!gameObjects2[i].activeSelf)
                            {
                                gameObjects2[i].SetActive(true);
                            }
                        }
                    }
                    else
                    {
                        // Any other character hides both objects, which is what lets the next '1'
                        // count as a new hit.
                        if (gameObjects[i])
                        {
                            if (gameObjects[i].activeSelf)
                            {
                                gameObjects[i].SetActive(false);
                            }
                        }

                        if (gameObjects2[i])
                        {
                            if (gameObjects2[i].activeSelf)
                            {
                                gameObjects2[i].SetActive(false);
                            }
                        }
                    }
                }
            }
            
            // Wraps to 0 after the last column, so the lesson loops until stopped.
            curFrame++;

            if (curFrame >= maxLen)
            {
                curFrame = 0;
            }
        }
    }

    void Update()
    {
        
    }
}
