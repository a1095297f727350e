/*
 * Makes an Image pulse by moving its alpha back and forth between downLimit and upLimit. The
 * limits are on a 0–255 scale, the alpha moves increaseAmount per second, and it reverses
 * direction at each limit.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class TestFlare : MonoBehaviour {

	Image image;
	Color temp;
	float alpha;
	public float upLimit, downLimit;
	float alphaNormalized;
	bool increase = true;

	public float increaseAmount = 10;

	private void Awake()
	{
		image = GetComponent<Image> ();
		temp = image.color;
	}

	private void Update()
	{
		if (increase)
		{
			alpha += Time.deltaTime * increaseAmount;
			if (alpha >= upLimit) {
				alpha = upLimit;
				increase = false;
			}
			// Converts the value to Unity's 0–1 color scale; for example, an alpha of 127.5
			// becomes 0.5.
			alphaNormalized = alpha / 255;
		}
		else
		{
			alpha -= Time.deltaTime * increaseAmount;
			if (alpha <= downLimit) {
				alpha = downLimit;
				increase = true;
			}

			alphaNormalized = alpha / 255;
		}

		temp.a = alphaNormalized;

		image.color = temp;
	}
}
