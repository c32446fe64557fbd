/*
 * Drives the menu panels and the kit customization switches. Opening a panel hides most of the
 * others and logs a screen name through googleAnalytics. Edit versus play mode lives in the
 * PlayerPrefs key "editMode" (1 for edit, 0 for play), and updateMenu reads it back to choose the
 * button layout. Each customizable piece has a pair of objects, an active one and an Off one, and
 * its toggle method leaves exactly one of the pair active. Lesson state is read and cleared
 * through the static Lesson.curL and Lesson.stopLesson.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Networking;

public class CustomMenu : MonoBehaviour
{
    public GameObject buttonCustom;
    public GameObject buttonFacebook;
    public GameObject buttonDone;
    public GameObject textEdit;
    public GameObject subMenu;
    public GameObject lessonsMenu;
    public GameObject customizationMenu;
    public GameObject modifyMenu;

    public GameObject customKick;
    public GameObject customExtraKick;
    public GameObject customSnare;
    public GameObject customTom1;
    public GameObject customTom2;
    public GameObject customTom3;
    public GameObject customFloor;
    public GameObject customHiHatOpen;
    public GameObject customHiHatClosed;
    public GameObject customCrash;
    public GameObject customRide;
    public GameObject customBigSplash;
    public GameObject customCowbell;
    public GameObject customSticks;

	public GameObject customKickOff;
    public GameObject customExtraKickOff;
    public GameObject customSnareOff;
    public GameObject customTom1Off;
    public GameObject customTom2Off;
    public GameObject customTom3Off;
    public GameObject customFloorOff;
    public GameObject customHiHatOpenOff;
    public GameObject customHiHatClosedOff;
    public GameObject customCrashOff;
    public GameObject customRideOff;
    public GameObject customBigSplashOff;
    public GameObject customCowbellOff;
	public GameObject customSticksOff;
    /// <summary>
    /// Start and every panel-opening method call LogScreen on this without a null check, so it must
    /// be assigned for those calls to work.
    /// </summary>
    public GoogleAnalyticsV4 googleAnalytics;
    /// <summary>
    /// Writes editMode 0 on every start, so an edit mode saved in PlayerPrefs never carries over
    /// into a new scene load.
    /// </summary>
    void Start()
    {
        googleAnalytics.LogScreen("Play");
        PlayerPrefs.SetInt("editMode", 0);
        if (buttonDone != null)
        {
            buttonDone.SetActive(false);
        }
        if (textEdit != null)
        {
            textEdit.SetActive(false);
        }
    }

    void Update()
    {

    }

    /// <summary>
    /// With no current lesson (curL empty), this flips subMenu. Opening it stops any lesson and
    /// hides the other three panels. Closing it logs "Play". With a lesson set, the call goes to
    /// toggleLessonsMenu instead. If that opens the lessons menu, it clears curL, so the next call
    /// takes the first branch.
    /// </summary>
    public void toggleMenu()
    {
        if (Lesson.curL == string.Empty)
        {
            if (subMenu.activeSelf)
            {
                subMenu.SetActive(false);
                googleAnalytics.LogScreen("Play");
            }
            else
            {
                googleAnalytics.LogScreen("Main menu");
                Lesson.stopLesson();
                subMenu.SetActive(true);
                customizationMenu.SetActive(false);
                lessonsMenu.SetActive(false);
                modifyMenu.SetActive(false);
            }
        }
        else
        {
            toggleLessonsMenu();
        }
    }

    /// <summary>
    /// Closing touches only this panel. Opening hides subMenu and lessonsMenu but leaves modifyMenu
    /// as it was.
    /// </summary>
    public void toggleCustomMenu()
    {
        if (customizationMenu.activeSelf)
        {
            customizationMenu.SetActive(false);
        }
        else
        {
            googleAnalytics.LogScreen("Customization menu");
            customizationMenu.SetActive(true);
            subMenu.SetActive(false);
            lessonsMenu.SetActive(false);
        }
    }

    /// <summary>
    /// curL ends empty on either path. If the lessons menu was hidden, toggleLessonsMenu opens it
    /// and clears curL itself. If it was shown, it is closed and the final line does the clearing.
    /// </summary>
    public void stopLessons()
    {
        Lesson.stopLesson();
        toggleLessonsMenu();
        Lesson.curL = string.Empty;
        
    }

    /// <summary>
    /// Opening stops the lesson and clears curL before showing the panel, so this menu never
    /// appears with a lesson still current. modifyMenu is not touched.
    /// </summary>
    public void toggleLessonsMenu()
    {
        if (lessonsMenu.activeSelf)
        {
            lessonsMenu.SetActive(false);
        }
        else
        {
            googleAnalytics.LogScreen("Lessons menu");
            Lesson.stopLesson();
            Lesson.curL = string.Empty;
            lessonsMenu.SetActive(true);
            subMenu.SetActive(false);
            customizationMenu.SetActive(false);
        }
    }

    /// <summary>
    /// Hides three panels, leaving modifyMenu in whatever state it had.
    /// </summary>
    public void closeMenus()
    {
        subMenu.SetActive(false);
        customizationMenu.SetActive(false);
        lessonsMenu.SetActive(false);
    }

    /// <summary>
    /// The only toggle that hides all three other panels when it opens.
    /// </summary>
    public void toggleModifyMenu()
    {
        if (modifyMenu.activeSelf)
        {
            modifyMenu.SetActive(false);
        }
        else
        {
            googleAnalytics.LogScreen("Modify menu");
            lessonsMenu.SetActive(false);
            subMenu.SetActive(false);
            customizationMenu.SetActive(false);
            modifyMenu.SetActive(true);
        }
    }

    /// <summary>
    /// The flag must be written before updateMenu, because updateMenu reads PlayerPrefs rather than
    /// a field. toggleCustomMenu flips the customization panel, so calling this while that panel is
    /// closed opens it and logs. subMenu is then hidden in either case.
    /// </summary>
    public void goEdit()
    {
        googleAnalytics.LogScreen("Edit mode");
        PlayerPrefs.SetInt("editMode", 1);
        toggleCustomMenu();
        subMenu.SetActive(false);
        updateMenu();
    }

    /// <summary>
    /// With changeMenu false, the customization panel is left as is, and only the mode, subMenu and
    /// buttons change.
    /// </summary>
    public void goPlay(bool changeMenu)
    {
        googleAnalytics.LogScreen("Play");
        PlayerPrefs.SetInt("editMode", 0);
        if (changeMenu) { toggleCustomMenu(); }
        subMenu.SetActive(false);
        updateMenu();
    }

    /// <summary>
    /// A missing key reads as 0, so without a saved value the play layout shows: custom button on,
    /// done button and edit text off.
    /// </summary>
    private void updateMenu()
    {
        if (PlayerPrefs.GetInt("editMode", 0) == 1)
        {
            buttonCustom.SetActive(false);
            buttonDone.SetActive(true);
            textEdit.SetActive(true);
        }
        else
        {
            buttonCustom.SetActive(true);
            buttonDone.SetActive(false);
            textEdit.SetActive(false);
        }
    }

    /// <summary>
    /// If customKick is active, it is hidden and customKickOff shown; the next call reverses this.
    /// If both start active, one call still leaves exactly one on. The remaining toggle methods
    /// follow the same pattern.
    /// </summary>
    public void toggleKick()
    {
        if (customKick.activeSelf)
        {
            customKick.SetActive(false);
            customKickOff.SetActive(true);
        }
        else
        {
            customKick.SetActive(true);
            customKickOff.SetActive(false);
        }
    }

    public void toggleExtraKick()
    {
        if (customExtraKick.activeSelf)
        {
            customExtraKick.SetActive(false);
            customExtraKickOff.SetActive(true);
        }
        else
        {
            customExtraKick.SetActive(true);
            customExtraKickOff.SetActive(false);
        }
    }

    public void toggleSnare()
    {
        if (customSnare.activeSelf)
        {
            customSnare.SetActive(false);
            customSnareOff.SetActive(true);
        }
        else
        {
            customSnare.SetActive(true);
            customSnareOff.SetActive(false);
        }
    }

    public void toggleTom1()
    {
        if (customTom1.activeSelf)
        {
            customTom1.SetActive(false);
            customTom1Off.SetActive(true);
        }
        else
        {
            customTom1.SetActive(true);
            customTom1Off.SetActive(false);
        }
    }

    public void toggleTom2()
    {
        if (customTom2.activeSelf)
        {
            customTom2.SetActive(false);
            customTom2Off.SetActive(true);
        }
        else
        {
            customTom2.SetActive(true);
            customTom2Off.SetActive(false);
        }
    }

    public void toggleTom3()
    {
        if (customTom3.activeSelf)
        {
            customTom3.SetActive(false);
            customTom3Off.SetActive(true);
        }
        else
        {
            customTom3.SetActive(true);
            customTom3Off.SetActive(false);
        }
    }

    public void toggleFloor()
    {
        if (customFloor.activeSelf)
        {
            customFloor.SetActive(false);
            customFloorOff.SetActive(true);
        }
        else
        {
            customFloor.SetActive(true);
            customFloorOff.SetActive(false);
        }
    }

    public void toggleHiHatOpen()
    {
        if (customHiHatOpen.activeSelf)
        {
            customHiHatOpen.SetActive(false);
            customHiHatOpenOff.SetActive(true);
        }
        else
        {
            customHiHatOpen.SetActive(true);
            customHiHatOpenOff.SetActive(false);
        }
    }

    public void toggleHiHatClosed()
    {
        if (customHiHatClosed.activeSelf)
        {
            customHiHatClosed.SetActive(false);
            customHiHatClosedOff.SetActive(true);
        }
        else
        {
            customHiHatClosed.SetActive(true);
            customHiHatClosedOff.SetActive(false);
        }
    }

    public void toggleCrash()
    {
        if (customCrash.activeSelf)
        {
            customCrash.SetActive(false);
            customCrashOff.SetActive(true);
        }
        else
        {
            customCrash.SetActive(true);
            customCrashOff.SetActive(false);
        }
    }

    public void toggleRide()
    {
        if (customRide.activeSelf)
        {
            customRide.SetActive(false);
            customRideOff.SetActive(true);
        }
        else
        {
            customRide.SetActive(true);
            customRideOff.SetActive(false);
        }
    }

    public void toggleBigSplash()
    {
        if (customBigSplash.activeSelf)
        {
            customBigSplash.SetActive(false);
            customBigSplashOff.SetActive(true);
        }
        else
        {
            customBigSplash.SetActive(true);
            customBigSplashOff.SetActive(false);
        }
    }

    public void toggleCowbell()
    {
        if (customCowbell.activeSelf)
        {
            customCowbell.SetActive(false);
            customCowbellOff.SetActive(true);
        }
        else
        {
            customCowbell.SetActive(true);
            customCowbellOff.SetActive(false);
        }
    }

    /// <summary>
    /// Like the other piece toggles, the on/off state lives only in the objects' active flags and
    /// is not saved to PlayerPrefs.
    /// </summary>
    public void toggleSticks()
    {
        if (customSticks.activeSelf)
        {
            customSticks.SetActive(false);
            customSticksOff.SetActive(true);
        }
        else
        {
            customSticks.SetActive(true);
            customSticksOff.SetActive(false);
        }
    }

    /// <summary>
    /// Opens a fixed external page through Application.OpenURL.
    /// </summary>
    public void goFB()
    {
        Application.OpenURL("https://fanpage.example/page/0000000000");
    }
}
