/*
 * Shows the countdown for the weapon selected in armoryManager, read from
 * H.weaponProcessCountdown, and shows empty text while that weapon's isInProcess is false.
 */
using UnityEngine;
using TMPro;

public class WeaponCountdownText : MonoBehaviour {

	public ArmoryManager armoryManager;

	TextMeshProUGUI _text;

	string empty = string.Empty;

	private void Awake()
	{
		_text = GetComponent <TextMeshProUGUI> ();
	}
	private void FixedUpdate()
	{
		if (H.D.weapons [armoryManager.weaponIndex].isInProcess == false)
			_text.text = empty;
		else
		{
			// The countdown is treated as milliseconds: /1000 gives seconds, /60 gives minutes and
			// /60 again gives hours, while % 60 keeps only the remainder within the hour or
			// minute.
			float hour = H.weaponProcessCountdown [armoryManager.weaponIndex] / 1000 / 60 / 60;

			float min = H.weaponProcessCountdown [armoryManager.weaponIndex] / 1000 / 60 % 60;

			float sec = H.weaponProcessCountdown [armoryManager.weaponIndex] / 1000 % 60;

			_text.text = hour + "h" + min  + "m" + sec + "s" ;
		}
	}
}
