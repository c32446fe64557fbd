/*
 * Switches a snare view, its zoomed view and two menu panels between fixed visibility states. Each
 * public method sets the same full set of active flags every time, so what shows depends only on
 * the last method called, not on what was visible before.
 */
using UnityEngine;

public class GameController : MonoBehaviour {

    public GameObject Snare;
    public GameObject Snarefedder;
    public GameObject Snarebtnoff;
    public GameObject Snarebtnon;
    public GameObject Snare_zoom;
    public GameObject Snarefedder_zoom;
    public GameObject Snare_zoom_btn_on;
    public GameObject Snarefedder_zoom_btn_off;
    public GameObject togglemodifymenu;
    public GameObject togglesnarepanelmenu;




    public void HandleQuit()
    {
        Application.Quit();
    }




    /// <summary>
    /// Swaps Snare for Snarefedder and shows only the button that leads back, which buttonOFF then
    /// reverses.
    /// </summary>
    public void buttonON()
    {

        Snare.SetActive(false);
        Snarefedder.SetActive(true);

        Snarebtnon.SetActive(false);
        Snarebtnoff.SetActive(true);
    }
    public void buttonOFF()
    {
        Snarefedder.SetActive(false);
        Snare.SetActive(true);

        Snarebtnon.SetActive(true);
        Snarebtnoff.SetActive(false);
    }
    /// <summary>
    /// Hides all four non-zoom objects before showing the zoom view, so neither snare view stays
    /// visible under it.
    /// </summary>
    public void buttonzoomclosedon()
    {
        Snare.SetActive(false);
        Snarefedder.SetActive(false);

        Snarebtnon.SetActive(false);
        Snarebtnoff.SetActive(false);

        Snare_zoom.SetActive(true);
        Snare_zoom_btn_on.SetActive(false);
        Snarefedder_zoom_btn_off.SetActive(true);
    }
    /// <summary>
    /// Leaves the same layout as buttonOFF with zoom hidden, whichever snare view was showing
    /// before zooming.
    /// </summary>
    public void buttonzoomclosedoff()
    {
        Snare.SetActive(true);
        Snarefedder.SetActive(false);

        Snarebtnon.SetActive(true);
        Snarebtnoff.SetActive(false);

        Snare_zoom.SetActive(false);
        Snare_zoom_btn_on.SetActive(true);
        Snarefedder_zoom_btn_off.SetActive(false);
    }

    /// <summary>
    /// Together with togglemodifyoff, always leaves exactly one of the two menus active.
    /// </summary>
    public void togglemodifyon()
    {

        togglemodifymenu.SetActive(true);
        togglesnarepanelmenu.SetActive(false);

    }

    public void togglemodifyoff()
    {

        togglemodifymenu.SetActive(false);
        togglesnarepanelmenu.SetActive(true);

    }
}
