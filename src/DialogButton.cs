/*
 * A touchable button: raises TouchDown_Click_Event with its own GameObject on OnMouseDown, only while
 * enabled by SetActive. Normal and Selected switch its tint.
 */
using UnityEngine;

public class DialogButton : MonoBehaviour {
	public delegate void ClickHandler(GameObject sender);
	public event ClickHandler TouchDown_Click_Event;
	public int Tagging;
	bool isActive = true;

	void OnMouseDown () {
		if (isActive && TouchDown_Click_Event != null)
			TouchDown_Click_Event(gameObject);
	}

	public void SetActive(bool val)
	{
		isActive = val;
	}

	public void Normal()
	{
		if (renderer) renderer.material.color = Color.white;
	}

	public void Selected()
	{
		if (renderer) renderer.material.color = Color.gray;
	}
}
