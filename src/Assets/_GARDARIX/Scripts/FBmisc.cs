/*
 * Opens a fixed external web page when goFB is called.
 */
using UnityEngine;

public class FBmisc : MonoBehaviour {

	public GameObject buttonFacebook;

	public void goFB()
	{
		Application.OpenURL("https://fanpage.example/page/0000000000");
	}
}
