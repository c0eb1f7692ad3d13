/*
 * Only the weapon enum of the weapon-selection scene's script; the scene itself is not part of this code.
 */
using UnityEngine;

public class WeaponSelectionScript : MonoBehaviour {
	public enum WeaponType { Rifle, Dragonov, Hawk, MK11, Mini }
}
