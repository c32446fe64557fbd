/*
 * Drives the menu component of a freshly loaded scene through its buttons, then checks which
 * objects handed to its fields are active, what the preferences hold and which lines reached the
 * captured output. The component is found by name once, in the constructor. Click goes through the
 * host's reflection lookup instead, so a button the wiring can't reach fails there. The lesson
 * tests also let game time pass.
 */
using UnityEngine;
using Xunit;

public class CustomMenuTests : SceneTest
{
    readonly CustomMenu menu;

    public CustomMenuTests()
    {
        // The scene load gave each public GameObject field of the menu its own object, named
        // CustomMenu.field, which is what the names below refer to.
        menu = GameObject.Find("CustomMenu").GetComponent<CustomMenu>();
    }

    [Fact]
    public void MainMenuClosesTheSubMenuOrOpensItClosingTheOthers()
    {
        menu.toggleMenu();
        AssertActive(false, "CustomMenu.subMenu");
        menu.toggleMenu();
        AssertActive(true, "CustomMenu.subMenu");
        AssertActive(false, "CustomMenu.customizationMenu", "CustomMenu.lessonsMenu", "CustomMenu.modifyMenu");
        // Output is captured only once the base constructor's setup is done, so these three lines
        // come from the two clicks alone, in this order.
        Assert.Equal(new[] { "analytics screen: Play", "analytics screen: Main menu", "analytics event: Lesson, Stopped / Paused" }, Lines());
    }

    [Fact]
    public void CustomizationMenuTogglesClosingTheSubAndLessonsMenus()
    {
        menu.toggleCustomMenu();
        AssertActive(false, "CustomMenu.customizationMenu");
        AssertActive(true, "CustomMenu.subMenu", "CustomMenu.lessonsMenu");
        menu.toggleCustomMenu();
        AssertActive(true, "CustomMenu.customizationMenu");
        AssertActive(false, "CustomMenu.subMenu", "CustomMenu.lessonsMenu");
        Assert.Contains("analytics screen: Customization menu", Lines());
    }

    [Fact]
    public void LessonsMenuTogglesAndStopLessonsStopsAndForgetsTheLesson()
    {
        menu.toggleLessonsMenu();
        AssertActive(false, "CustomMenu.lessonsMenu");
        menu.toggleLessonsMenu();
        AssertActive(true, "CustomMenu.lessonsMenu");
        AssertActive(false, "CustomMenu.subMenu", "CustomMenu.customizationMenu");
        Assert.Contains("analytics screen: Lessons menu", Lines());

        Click("Lesson", "setLesson1");
        // 0.1 s is five fixed steps of 0.02 s, after which the test expects at least one drum lit.
        Engine.Wait(0.1);
        Assert.NotEmpty(Lit());
        menu.stopLessons();
        Assert.Empty(Lit());
        // curL is static and outlives a scene, so the stop is expected to empty it as well as turn
        // off the lights.
        Assert.Equal(string.Empty, Lesson.curL);
        AssertActive(true, "CustomMenu.lessonsMenu");
        // A further second, 50 steps, checks that the lights stay off and the play and stop
        // buttons stay hidden as time passes.
        Engine.Wait(1);
        Assert.Empty(Lit());
        AssertActive(false, "Lesson.lessonPlay", "Lesson.lessonStop");
    }

    [Fact]
    public void ModifyMenuTogglesClosingTheOthersAndCloseMenusLeavesIt()
    {
        menu.closeMenus();
        AssertActive(false, "CustomMenu.subMenu", "CustomMenu.customizationMenu", "CustomMenu.lessonsMenu");
        AssertActive(true, "CustomMenu.modifyMenu");
        menu.toggleModifyMenu();
        AssertActive(false, "CustomMenu.modifyMenu");
        menu.toggleCustomMenu();
        menu.toggleModifyMenu();
        AssertActive(true, "CustomMenu.modifyMenu");
        AssertActive(false, "CustomMenu.customizationMenu");
        Assert.Contains("analytics screen: Modify menu", Lines());
    }

    [Fact]
    public void EditAndPlayModeSwapTheCustomButtonForDoneAndTheEditText()
    {
        // The default of -1 means a missing key fails the check rather than passing as 0.
        Assert.Equal(0, PlayerPrefs.GetInt("editMode", -1));
        AssertActive(false, "CustomMenu.buttonDone", "CustomMenu.textEdit");
        menu.goEdit();
        Assert.Equal(1, PlayerPrefs.GetInt("editMode", -1));
        AssertActive(false, "CustomMenu.buttonCustom", "CustomMenu.subMenu", "CustomMenu.customizationMenu");
        AssertActive(true, "CustomMenu.buttonDone", "CustomMenu.textEdit");
        menu.goPlay(true);
        Assert.Equal(0, PlayerPrefs.GetInt("editMode", -1));
        AssertActive(true, "CustomMenu.buttonCustom", "CustomMenu.customizationMenu");
        AssertActive(false, "CustomMenu.buttonDone", "CustomMenu.textEdit");
        Assert.Equal(new[] { "analytics screen: Edit mode", "analytics screen: Play", "analytics screen: Customization menu" }, Lines());
    }

    [Fact]
    public void EachKitPieceSwapsItsOnAndOffObjects()
    {
        foreach (string piece in new[] { "Kick", "ExtraKick", "Snare", "Tom1", "Tom2", "Tom3", "Floor", "HiHatOpen",
            "HiHatClosed", "Crash", "Ride", "BigSplash", "Cowbell", "Sticks" })
        {
            // Three clicks per piece: clicks 1 and 3 expect the piece's object off and its Off
            // object on, and click 2 the reverse. For Kick, click 1 gives customKick inactive and
            // customKickOff active.
            for (int click = 1; click <= 3; click++)
            {
                Click("CustomMenu", "toggle" + piece);
                AssertActive(click % 2 == 0, "CustomMenu.custom" + piece);
                AssertActive(click % 2 == 1, "CustomMenu.custom" + piece + "Off");
            }
        }
    }

    [Fact]
    public void FacebookButtonsOpenThePage()
    {
        // The menu's button and the FBmisc component's button are each expected to open the same
        // page once, giving two identical lines.
        menu.goFB();
        Click("FBmisc", "goFB");
        Assert.Equal(new[] { "open https://fanpage.example/page/0000000000", "open https://fanpage.example/page/0000000000" }, Lines());
    }

    [Fact]
    public void MainMenuWithALessonChosenTogglesTheLessonsMenuInstead()
    {
        Click("Lesson", "setLesson1");
        menu.toggleMenu();
        AssertActive(true, "CustomMenu.lessonsMenu");
        AssertActive(false, "CustomMenu.subMenu");
    }

    [Fact]
    public void PlayWithoutChangingTheMenuLeavesTheCustomizationMenu()
    {
        // With false, the customization menu is expected to stay as the load left it: open.
        menu.goPlay(false);
        AssertActive(true, "CustomMenu.customizationMenu");
    }
}
