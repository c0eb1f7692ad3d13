/*
 * Controls the pause dialog. Start finds its resume, quit and restart buttons and the objective
 * text by child name, replacing any inspector values. Show and Hide toggle the dialog, and
 * SetTargetObjectiveText fills in the objective, which needs Start to have run first.
 */
using UnityEngine;

public class GamePauseDialog : MonoBehaviour {
				 public DialogButton pause_resume_button ;
				 public DialogButton pause_quit_button;
				public DialogButton pause_restart_button;

				TextMesh text_target_objective;
				
	void Start () {
			pause_resume_button = transform.FindChild("pause_resume_button").GetComponent<DialogButton>();
			pause_quit_button = transform.FindChild("pause_quit_button").GetComponent<DialogButton>();
			pause_restart_button = transform.FindChild("pause_restart_button").GetComponent<DialogButton>();
			text_target_objective = transform.FindChild("pause_objective_text").GetComponent<TextMesh>();
	}

	public void Show()
	{
			gameObject.SetActive(true);

	}

	public void Hide()
	{
			gameObject.SetActive(false);
	}

	public void SetTargetObjectiveText(string value)
	{
			text_target_objective.text = value;
	}
				
}
