/*
 * Drives the end-of-level dialog. Start finds its two background panels, four buttons and four
 * text meshes by child name. Show, Hide and the setters then toggle and fill them. Show picks the
 * complete or failed background from its success flag and always reveals the restart button. Start
 * must have run before any other method is called, since they all use the fields it fills.
 */
using UnityEngine;

public class GameOverDialog : MonoBehaviour {
				public DialogButton quitButton;
				public DialogButton restartButton;
				public DialogButton nextButton;
				public DialogButton mainmenu;

				GameObject bg_fail;
				GameObject bg_complete;
				TextMesh text_headshot_value;
				TextMesh text_reward_value;
				TextMesh text_target_objective;
				TextMesh text_total_points_value;

				int headshots = 0;
	void Start () {
			bg_fail = transform.FindChild("gameover_failed_bg").gameObject;
			bg_complete = transform.FindChild("gameover_complete_bg").gameObject;

			// Any buttons assigned in the inspector are replaced by these child lookups.
			quitButton = transform.FindChild("gameover_button_quit").GetComponent<DialogButton>();
			restartButton = transform.FindChild("gameover_button_restart").GetComponent<DialogButton>();
			nextButton = transform.FindChild("gameover_button_next").GetComponent<DialogButton>();
			mainmenu = transform.FindChild("gameover_button_mainmenu").GetComponent<DialogButton>();

			text_headshot_value = transform.FindChild("text_headshot_value").GetComponent<TextMesh>();
			text_reward_value = transform.FindChild("text_reward_value").GetComponent<TextMesh>();
			text_target_objective = transform.FindChild("text_target_objective").GetComponent<TextMesh>();
			text_total_points_value = transform.FindChild("text_total_points_value").GetComponent<TextMesh>();



	}

	public void Show(bool success)
	{
			gameObject.SetActive(true);
			// Both backgrounds are hidden first, so only the one chosen below shows, even when
			// Show is called again with the other flag.
			bg_fail.SetActive(false);
			bg_complete.SetActive(false);

			if (success) {
					bg_complete.SetActive(true);	
			} else {
					bg_fail.SetActive(true);	
			}

			restartButton.gameObject.SetActive(true);
			gameObject.SetActive(true);

	}

	public void Hide()
	{
			gameObject.SetActive(false);
	}

	public void SetHeadshotText(int value)
	{
			// Concatenating with an empty string turns the number into its text.
			text_headshot_value.text = value + string.Empty;
			headshots = value;
	}

	public int GetHeadshots()
	{
		return headshots;
	}
		
				
	public void SetRewardValue(string value)
	{
			text_reward_value.text = value;
	}

	public void SetTargetObjectiveText(string value)
	{
			text_target_objective.text = value;
	}

	public void SetTotalPoints(string value)
	{
			text_total_points_value.text = value;
	}

}
