/*
 * Clicks the controller's buttons on a freshly loaded scene and checks which objects handed to its
 * fields end up active. It also checks that quitting reaches the host's event. The component is
 * found once by name, and its buttons are called directly.
 */
using System;
using UnityEngine;
using Xunit;

// Each pair of buttons is clicked off, on, off, so that every object they set is seen to change.
public class GameControllerTests : SceneTest
{
    readonly GameController controller;

    public GameControllerTests()
    {
        controller = GameObject.Find("GameController").GetComponent<GameController>();
    }

    [Fact]
    public void QuitReachesTheHost()
    {
        // quitting is a static event that outlives the test, so the handler is removed before the
        // assertion. A failing assertion then leaves no handler behind for later tests.
        bool quit = false;
        Action quitting = () => quit = true;
        Application.quitting += quitting;
        controller.HandleQuit();
        Application.quitting -= quitting;
        Assert.True(quit);
    }

    [Fact]
    public void SnareButtonsSwapTheSnareAndItsFader()
    {
        controller.buttonOFF();
        // After the off click, the plain snare and its on-button show, while the fader and its
        // off-button hide. The on click is expected to swap exactly these four.
        AssertActive(true, "GameController.Snare", "GameController.Snarebtnon");
        AssertActive(false, "GameController.Snarefedder", "GameController.Snarebtnoff");
        controller.buttonON();
        AssertActive(false, "GameController.Snare", "GameController.Snarebtnon");
        AssertActive(true, "GameController.Snarefedder", "GameController.Snarebtnoff");
        controller.buttonOFF();
        AssertActive(true, "GameController.Snare", "GameController.Snarebtnon");
        AssertActive(false, "GameController.Snarefedder", "GameController.Snarebtnoff");
    }

    [Fact]
    public void SnareZoomShowsTheZoomedSnareAndBack()
    {
        controller.buttonzoomclosedoff();
        AssertActive(true, "GameController.Snare", "GameController.Snarebtnon", "GameController.Snare_zoom_btn_on");
        AssertActive(false, "GameController.Snarefedder", "GameController.Snarebtnoff", "GameController.Snare_zoom",
            "GameController.Snarefedder_zoom_btn_off");
        controller.buttonzoomclosedon();
        // Zoomed in, all four plain snare objects and the zoom-in button are expected hidden,
        // leaving only the zoomed snare and its button back.
        AssertActive(false, "GameController.Snare", "GameController.Snarefedder", "GameController.Snarebtnon",
            "GameController.Snarebtnoff", "GameController.Snare_zoom_btn_on");
        AssertActive(true, "GameController.Snare_zoom", "GameController.Snarefedder_zoom_btn_off");
        controller.buttonzoomclosedoff();
        AssertActive(true, "GameController.Snare", "GameController.Snarebtnon", "GameController.Snare_zoom_btn_on");
        AssertActive(false, "GameController.Snare_zoom", "GameController.Snarefedder_zoom_btn_off");
    }

    [Fact]
    public void ModifyButtonsSwapTheModifyMenuAndTheSnarePanel()
    {
        // The off click goes first, so each object the on click sets is checked against a state
        // this test set, not whatever the scene load left.
        controller.togglemodifyoff();
        AssertActive(false, "GameController.togglemodifymenu");
        AssertActive(true, "GameController.togglesnarepanelmenu");
        controller.togglemodifyon();
        AssertActive(true, "GameController.togglemodifymenu");
        AssertActive(false, "GameController.togglesnarepanelmenu");
        controller.togglemodifyoff();
        AssertActive(false, "GameController.togglemodifymenu");
        AssertActive(true, "GameController.togglesnarepanelmenu");
    }
}
