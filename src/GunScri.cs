/*
 * Defines a MonoBehaviour whose constructor, Start and Update are all empty, so attaching it adds
 * no behaviour.
 */
using UnityEngine;

public class GunScri : MonoBehaviour
{
	public GunScri ()
	{
	}

	// Use this for initialization
	public void Start ()
	{
	}

	// Update is called once per frame
	void Update ()
	{
	}
}
