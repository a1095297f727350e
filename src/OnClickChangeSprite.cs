/*
 * Highlights clicked tabs one at a time: a click sets every tab image in the ArmoryManager to the
 * normal sprite, then gives this image the clicked sprite.
 */
using UnityEngine;
using UnityEngine.UI;

public class OnClickChangeSprite : MonoBehaviour {

	ArmoryManager manager;

	Image thisImage;

	private void Awake()
	{
		thisImage = GetComponent<Image> ();
		manager = FindObjectOfType <ArmoryManager> ();
	}
	public void Clicked()
	{
		for (int i = 0; i < manager.TabImages.Length; i++) {
			manager.TabImages [i].sprite = manager.NormalSprite;
		}
		thisImage.sprite = manager.ClickedSprite;
	}
}
