/*
 * On start, activates the weapon whose object name equals GameConstants.SelectedWeaponName and
 * passes this script's X and Y limits to its FPS component.
 */
using UnityEngine;

public class GamePlay : MonoBehaviour
{
				public GameObject[] playerWeaponsArray;
				public float Limit_MinX = 190f;
				public float Limit_MaxX = 359f;
				public float Limit_MinY = -80f;
				public float Limit_MaxY = 70f;

				void Start ()
				{
		string equippedWeapon = GameConstants.SelectedWeaponName;
		for (int i = 0; i < playerWeaponsArray.Length; i++)
            {
						// Only the first match is enabled; if no name matches, no weapon is
						// activated.
						if (equippedWeapon == this.playerWeaponsArray[i].name)
						{
							this.playerWeaponsArray[i].SetActive(true);
							this.playerWeaponsArray[i].GetComponent<FPS>().SetPlayerLimits(this.Limit_MinX, this.Limit_MaxX, this.Limit_MinY, this.Limit_MaxY);

							break;
						}
				}
				}
	
}
