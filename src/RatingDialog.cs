/*
 * The rating dialog shown by the main menu: like-it opens the store page and never asks again,
 * not-now asks again later, bug sends the feedback mail. Each hides the dialog and enables the menu.
 */
using UnityEngine;

public class RatingDialog : MonoBehaviour {
	MainMenuScript menu;

	void showRateUs(GameObject menuObject)
	{
		menu = menuObject.GetComponent<MainMenuScript>();
		transform.FindChild("button_likeit").GetComponent<DialogButton>().TouchDown_Click_Event += likeitButton_OnClickListener;
		transform.FindChild("button_notnow").GetComponent<DialogButton>().TouchDown_Click_Event += notnowButton_OnClickListener;
		transform.FindChild("button_bug").GetComponent<DialogButton>().TouchDown_Click_Event += bugButton_OnClickListener;
	}

	void likeitButton_OnClickListener(GameObject sender)
	{
		menu.RateusButton_OnClickListener(sender);
		Close(-1);
	}

	void notnowButton_OnClickListener(GameObject sender)
	{
		Close(2);
	}

	void bugButton_OnClickListener(GameObject sender)
	{
		menu.SendFeedbackMail();
		Close(PlayerPrefs.GetInt("rateus", 0));
	}

	void Close(int rateus)
	{
		PlayerPrefs.SetInt("rateus", rateus);
		PlayerPrefs.Save();
		gameObject.SetActive(false);
		menu.EnableButtons(true);
	}
}
