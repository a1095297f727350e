/*
 * Starts loading build-index scene 1 in the background and shows its progress as a rounded
 * percentage every frame.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LoadingManager : MonoBehaviour
{
	public Text loadingPercentage;

	AsyncOperation async;

	void Start ()
	{
		async = SceneManager.LoadSceneAsync (1);
	}
	
	void Update ()
	{
		loadingPercentage.text = (async.progress * 100f).ToString("F0") + "%";
	}

}
