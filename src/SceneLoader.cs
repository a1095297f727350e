/*
 * Sends scene changes through a loading scene. OpenScene stores the target, either a build index
 * or a name, in static fields and loads the scene named LoadingScene. There, this component's
 * Awake resets the time scale and shows a random tip, and 0.3 seconds later Process loads the
 * stored target. The static fields carry the target across the scene change, so OpenScene has to
 * run before the loading scene starts.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using TMPro;

public class SceneLoader : MonoBehaviour {

	public static string SceneNameToLoad;
	/// <summary>
	/// withID picks which of the two stored targets Process uses. The other target is left holding
	/// whatever it held before.
	/// </summary>
	public static int SceneIDToLoad = 0;
	public static bool withID;

	public TextMeshProUGUI randomText;

	/// <summary>
	/// The array has 25 slots and InitRandomInfos fills indices 0 to 24, so adding a tip means
	/// enlarging this array as well.
	/// </summary>
	string[] randomInfos = new string[25];

	private void Awake()
	{
		// Invoke waits in scaled time, so the delayed load would never fire if the previous scene
		// left the time scale at zero.
		Time.timeScale = 1;

		InitRandomInfos ();
		ShowRandomInfo ();
	}
	void ShowRandomInfo()
	{
		// Random.Range with int arguments excludes the upper bound, which gives indices 0 to 24.
		int random = Random.Range (0, randomInfos.Length);
		randomText.text = randomInfos [random];

		// Invoke finds Process by name, so renaming that method would stop the load without any
		// error.
		Invoke ("Process", 0.3f);
	}
	void InitRandomInfos()
	{
		randomInfos [0] = "You Can Purchase Or Upgrade Weapons From Armory";
		randomInfos [1] = "Audio Volumes Can Be Changed From Settings Menu";
		randomInfos [2] = "Control Options Can Be Changed From Settings Menu";
		randomInfos [3] = "You Can Open Settings Menu By Pausing The Game";
		randomInfos [4] = "Repair The Barricades To Hold The Zombies Back";
		randomInfos [5] = "Zombies Will Be Harder To Kill When You Level Up";
		randomInfos [6] = "Level Up To Unlock New Weapons";
		randomInfos [7] = "Get Xp Boost From Shop To Earn Double XP Permanently";
		randomInfos [8] = "Get Money Boost From Shop To Earn Double Money Permanently";
		randomInfos [9] = "Ads Can Be Removed By Purchasing No Ads Boost From Shop";
		randomInfos [10] = "Watch Free Video To Earn Golds And Money";
		randomInfos [11] = "Survive Against The Zombie Waves In The Arena Game Mode";
		randomInfos [12] = "Fill The Gas Generator Before Time Runs Out In The Power Mode";
		randomInfos [13] = "Destroy Speakers To Win In The Destroy Mode";
		randomInfos [14] = "Headshot Earns You Money Bonus";
		randomInfos [15] = "You Can Refill Your Ammo From Ammo Boxes In The Levels";
		randomInfos [16] = "Use Grenade To Kill A Lot Of Zombies At Once";
		randomInfos [17] = "Use Painkiller To Survive When Your Health Is Low";
		randomInfos [18] = "Each New Arena Level Increases Zombie Health";
		randomInfos [19] = "Each New Arena Level Increases The Damage That Zombies Do";
		randomInfos [20] = "Purchase Grenades From The Armory";
		randomInfos [21] = "Purchase Painkiller From The Armory";
		randomInfos [22] = "Do Not Wait For Weapon Upgrades By Using Your Gold To Finish Upgrades Immediately";
		randomInfos [23] = "Do Not Wait For Weapon Purchases By Using Your Gold To Finish Purchases Immediately";
		randomInfos [24] = "You Can Watch Video To Double Your Money Earnings";
	}
	void Process()
	{
		if (withID) {
			SceneManager.LoadScene (SceneIDToLoad);
		} else {
			SceneManager.LoadScene (SceneNameToLoad);
		}
	}

	public static void OpenScene(int id)
	{
		withID = true;
		SceneIDToLoad = id;
		SceneManager.LoadScene ("LoadingScene");
	}
	public static void OpenScene(string sceneName)
	{
		withID = false;
		SceneNameToLoad = sceneName;
		SceneManager.LoadScene ("LoadingScene");
	}
}
