/*
 * Drives the startup screen: it waits for the GameSparks connection, signs the device in, fills
 * H.D and related H fields, then opens the main menu scene. Awake starts the Connection coroutine,
 * which keeps the play button in its loading state until GS.Available turns true or ten seconds of
 * level time pass; on timeout it loads locally saved values and turns the button into PLAY
 * OFFLINE. Tapping PLAY runs PlayButton, which picks offline, online or onlyAds mode from
 * reachability and GS.Available. Online, DeviceAuthentication leads either to SaveNewPlayer or to
 * GetPlayerInfoFromServer followed by GetWeaponProcesses, and the error branches of sign-in and of
 * both fetches fall back to local values and offline play. InfoModule with InfoText is one shared
 * status banner that each step rewrites.
 */
using GameSparks.Api.Requests;
using GameSparks.Api.Responses;
using GameSparks.Core;
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class Authorization : MonoBehaviour
{
    public Button playBTN;
    public TextMeshProUGUI playBTNText;
    /// <summary>
    /// Taken in Awake from the play button's second child and shown in place of the label while a
    /// connection or request is pending.
    /// </summary>
    private GameObject playBTNLoading;

    public GameObject InfoModule;
    public TextMeshProUGUI InfoText;

    /// <summary>
    /// Handle of the TryToShowPlayAgain coroutine, kept so the PLAY OFFLINE listener can stop it
    /// before leaving the scene. Each ShowOfflinePlayButton call overwrites it, so only the most
    /// recent coroutine can be stopped through this field.
    /// </summary>
    private Coroutine tryAgainRoutine;

    private void Awake()
    {
        // GetChild(1) throws if the button has fewer than two children, so the button's child
        // order must stay as it is.
        playBTNLoading = playBTN.transform.GetChild(1).gameObject;
        playBTNLoading.SetActive(true);
        playBTNText.gameObject.SetActive(false);

        H.ESuccess = H.SuccessTypes.unknown;
        InfoModule.SetActive(false);
        ShowModule("CONNECTING");
        InitButtons();

        // The button listener is already wired by InitButtons, but the button stays in its loading
        // state until Connection settles.
        StartCoroutine(Connection());
    }

    IEnumerator Connection()
    {
        bool doWhile = true;
        // Polls once per frame; timeSinceLevelLoad counts from scene load, so the ten-second limit
        // covers the whole startup wait.
        while (Time.timeSinceLevelLoad < 10.0f && doWhile)
        {
            if (!GS.Available)
            {
                playBTN.interactable = false;
                playBTNLoading.SetActive(true);
                playBTNText.gameObject.SetActive(false);
            }
            else
            {
                doWhile = false;
                // Shows CONNECTED for half a second before enabling the button; doWhile set to
                // false ends the loop after the trailing yield.
                ShowModule("CONNECTED");
                yield return new WaitForSeconds(0.5f);
                playBTN.interactable = true;
                playBTNLoading.SetActive(false);
                playBTNText.gameObject.SetActive(true);
                HideModule();
            }
            yield return null;
        }

        // doWhile still true means GS never became available within ten seconds, so local values
        // are loaded and the button becomes PLAY OFFLINE, whose retry coroutine can still switch
        // it back to PLAY.
        if (doWhile == true)
        {
            GetPlayerOffline();
            playBTN.interactable = true;
            playBTNLoading.SetActive(false);
            playBTNText.gameObject.SetActive(true);
            HideModule();

            ShowOfflinePlayButton();
        }
        else
        {
            playBTN.interactable = true;
            playBTNLoading.SetActive(false);
            playBTNText.gameObject.SetActive(true);
            HideModule();
        }
    }

	void InitButtons()
	{
        // Initial listener; ShowOfflinePlayButton and TryToShowPlayAgain later replace it through
        // RemoveAllListeners.
        playBTN.onClick.AddListener(() => { PlayButton(); });
    }
	
	/// <summary>
	/// Entry point for the PLAY button and for the timed retry after a failed sign-in. The button
	/// is locked first so further taps are ignored while this runs, then H.EConnectionType comes
	/// from two checks: no reachability gives offline, reachability without GS.Available gives
	/// onlyAds, and both together give online.
	/// </summary>
	void PlayButton()
	{
		playBTN.interactable = false;
        playBTNLoading.SetActive(true);
        playBTNText.gameObject.SetActive(false);

        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            // No internet

            GetPlayerOffline();
            ShowOfflinePlayButton();
            ShowModule("NO INTERNET CONNECTION\nWAITING FOR CONNECTION");

            H.EConnectionType = H.ConnectionTypes.offline;
        }
        else
        {
            // Internet connection

            if (GS.Available)
            {
                DeviceAuthentication();

                ShowModule("RETRIEVING PLAYER INFO");

                H.EConnectionType = H.ConnectionTypes.online;

                // Banners are loaded only on the online path.
                AdvertisementManager.Instance.LoadBanners();
            }
            else
            {
                GetPlayerOffline();
                ShowOfflinePlayButton();
                ShowModule("NO SERVER CONNECTION\nTRYING AGAIN");

                H.EConnectionType = H.ConnectionTypes.onlyAds;
            }
        }
	}

    /// <summary>
    /// Fills H.D, H.XPBoost, H.MoneyBoost and H.EDifficulty from locally saved keys. A missing key
    /// is written with its starting value and that value is used, so a first offline launch gets
    /// level 1, 100 XP, 25000 money, 50 gold, five grenades, five painkillers, primary 0 and
    /// secondary 5. SaveNewPlayer writes the same keys with the same starting values.
    /// </summary>
    void GetPlayerOffline()
    {
        // Level
        if (ES2.Exists("pLevel"))
        {
            H.D.level = ES2.Load<int>("pLevel");
        }
        else
        {
            ES2.Save(1, "pLevel");
            H.D.level = 1;
        }

        // XP
        if (ES2.Exists("pXP"))
        {
            H.D.xp = ES2.Load<int>("pXP");
        }
        else
        {
            ES2.Save(100, "pXP");
            H.D.xp = 100;
        }

        // Money
        if (ES2.Exists("pMoney"))
        {
            H.D.money = ES2.Load<int>("pMoney");
        }
        else
        {
            ES2.Save(25000, "pMoney");
            H.D.money = 25000;
        }

        // Gold
        if (ES2.Exists("pGold"))
        {
            H.D.gold = ES2.Load<int>("pGold");
        }
        else
        {
            ES2.Save(50, "pGold");
            H.D.gold = 50;
        }

        // Grenade
        if (ES2.Exists("gAmount"))
        {
            H.D.grenadeAmount = ES2.Load<int>("gAmount");
        }
        else
        {
            ES2.Save(5, "gAmount");
            H.D.grenadeAmount = 5;
        }

        // Painkiller
        if (ES2.Exists("pAmount"))
        {
            H.D.painkillerAmount = ES2.Load<int>("pAmount");
        }
        else
        {
            ES2.Save(5, "pAmount");
            H.D.painkillerAmount = 5;
        }

        // Primary
        if (ES2.Exists("pPrimary"))
        {
            H.D.primaryWeapon = ES2.Load<int>("pPrimary");
        }
        else
        {
            ES2.Save(0, "pPrimary");
            H.D.primaryWeapon = 0;
        }

        // Secondary
        if (ES2.Exists("pSecondary"))
        {
            H.D.secondaryWeapon = ES2.Load<int>("pSecondary");
        }
        else
        {
            ES2.Save(5, "pSecondary");
            H.D.secondaryWeapon = 5;
        }

        if (ES2.Exists("pXPBoost"))
        {
            H.XPBoost = ES2.Load<int>("pXPBoost");
        }
        else
        {
            ES2.Save(0, "pXPBoost");
            H.XPBoost = 0;
        }

        if (ES2.Exists("pMoneyBoost"))
        {
            H.MoneyBoost = ES2.Load<int>("pMoneyBoost");
        }
        else
        {
            ES2.Save(0, "pMoneyBoost");
            H.MoneyBoost = 0;
        }

        // Stored as an int: 0 easy, 1 normal, 2 hard; any other stored number falls back to easy
        // without rewriting the key.
        if (ES2.Exists("Difficulty"))
        {
            int _i = ES2.Load<int>("Difficulty");

            switch (_i)
            {
                case 0:
                    {
                        H.EDifficulty = H.Difficulties.easy;
                        break;
                    }

                case 1:
                    {
                        H.EDifficulty = H.Difficulties.normal;
                        break;
                    }

                case 2:
                    {
                        H.EDifficulty = H.Difficulties.hard;
                        break;
                    }

                default:
                    {
                        H.EDifficulty = H.Difficulties.easy;
                        break;
                    }
            }
        }
        else
        {
            H.EDifficulty = H.Difficulties.easy;
            ES2.Save(0, "Difficulty");
        }
    }

    /// <summary>
    /// Switches the button into PLAY OFFLINE mode and starts TryToShowPlayAgain, which flips it
    /// back to PLAY once GS.Available turns true. Callers mostly follow with their own ShowModule
    /// call, which replaces the TRYING AGAIN text set here.
    /// </summary>
    void ShowOfflinePlayButton()
    {
        ShowModule("TRYING AGAIN TO CONNECT...");

        tryAgainRoutine = StartCoroutine(TryToShowPlayAgain());

        playBTNText.text = "PLAY OFFLINE";
        playBTNText.autoSizeTextContainer = true;
        playBTN.interactable = true;
        playBTNLoading.SetActive(false);
        playBTNText.gameObject.SetActive(true);

        // Removing the PlayButton listener means a tap now leaves for the menu with the locally
        // loaded data instead of trying to sign in.
        playBTN.onClick.RemoveAllListeners();
        playBTN.onClick.AddListener(() => 
        {
            if (tryAgainRoutine != null)
                StopCoroutine(tryAgainRoutine);
            GS.Disconnect();
            SceneLoader.OpenScene("MainMenu_test");
        });
    }

    /// <summary>
    /// Waits frame by frame until GS.Available is true, then restores the PLAY label and the
    /// PlayButton listener, so the next tap takes the online path.
    /// </summary>
    IEnumerator TryToShowPlayAgain()
    {
        while (!GS.Available)
        {
            yield return null;
        }

        if (GS.Available)
        {
            ShowModule("CONNECTED");
            playBTNText.text = "PLAY";
            playBTNText.autoSizeTextContainer = true;

            playBTN.onClick.RemoveAllListeners();
            playBTN.onClick.AddListener(() =>
            {
                PlayButton();
            });
        }

    }

    /// <summary>
    /// Signs in with the device; the callback runs after Send has returned. Success moves on to
    /// InitPlayerInfo, failure loads local data and offers offline play.
    /// </summary>
    void DeviceAuthentication()
    {
        new DeviceAuthenticationRequest()
	    .Send((response) => {
            if (!response.HasErrors)
            {
                HideModule();
                ShowModule("PROCESSING PLAYER INFO");
                InitPlayerInfo(response);
            }
		    else 
		    {
                GetPlayerOffline();
                ShowOfflinePlayButton();
                ShowModule("FAILED TO AUTHENTICATE\nTRYING AGAIN");
                // Runs the online/offline check again after five seconds, so a failed sign-in is
                // retried as long as the backend stays available, and PLAY OFFLINE can be tapped
                // meanwhile.
                Invoke("PlayButton", 5f);
            }	
	    });
    }

	void InitPlayerInfo(AuthenticationResponse response)
	{
        // NewPlayer decides between creating fresh records and loading the existing ones from the
        // server.
        if (response.NewPlayer.Value == true)
        {
            SaveNewPlayer();
        }
        else
        {
            StartCoroutine(GetPlayerInfoFromServer());
        }
    }

    void SaveNewPlayer()
    {
        // Customization and audio settings are saved before the NewPlayer event is sent, so they
        // are written even when the event fails.
        ShowModule("CREATING NEW PLAYER");

        // Customization settings

        ES2.Save(0, "AutoFire");
        ES2.Save(1, "RightSide");
        ES2.Save(4.0f, "Sensitivity");

        ES2.Save(5.0f, "AudioMaster");
        ES2.Save(5.0f, "AudioSound");
        ES2.Save(5.0f, "AudioVoice");
        ES2.Save(5.0f, "AudioMusic");

        // Starting values are saved and copied into H.D only after the server accepts the
        // NewPlayer event, and only then is the menu opened; on error the flow starts over from
        // DeviceAuthentication.
        new LogEventRequest().SetEventKey("NewPlayer").Send((response) =>
        {
            if (!response.HasErrors)
            {
                HideModule();

                ES2.Save(1, "pLevel");
                ES2.Save(100, "pXP");
                ES2.Save(25000, "pMoney");
                ES2.Save(50, "pGold");

                H.D.money = 25000;
                H.D.gold = 50;
                H.D.level = 1;
                H.D.xp = 100;

                // 22 weapon slots with keys weapon0Level to weapon21Level are all zeroed, then
                // slots 0 and 5 get level 1, matching the starting primary 0 and secondary 5.
                for (int i = 0; i < 22; i++)
                {
                    ES2.Save(0, "weapon" + i.ToString() + "Level");
                }

                ES2.Save(1, "weapon0Level");
                ES2.Save(1, "weapon5Level");

                ES2.Save(5, "gAmount");
                ES2.Save(5, "pAmount");

                ES2.Save(0, "pPrimary");
                ES2.Save(5, "pSecondary");

                ES2.Save(0, "pXPBoost");
                ES2.Save(0, "pMoneyBoost");

                ES2.Save(0, "NoAds");

                ES2.Save(0, "Difficulty");

                // Notification flags for the same 22 slots start at 0.
                for (int i = 0; i < 22; i++)
                {
                    ES2.Save(0, "weapon" + i.ToString() + "notification");
                }

                SceneLoader.OpenScene("MainMenu_test");
            }
            else
            {
                ShowModule("CONNECTION ERROR\nTRYING AGAIN");
                DeviceAuthentication();
            }
        });
    }

	/// <summary>
	/// The one-frame yield sends the GetPlayer request on the frame after InitPlayerInfo rather
	/// than inside the sign-in callback.
	/// </summary>
	IEnumerator GetPlayerInfoFromServer()
    {
        yield return null;
        new LogEventRequest().SetEventKey("GetPlayer").Send((response) =>
        {
            if (!response.HasErrors)
            {
                // Weapons
                for (int i = 0; i < 22; i++)
                {
                    // Each value is read as text and parsed with Convert.ToInt32, which throws on
                    // non-numeric text. Weapon levels fill H.D.weapons by index 0 to 21, so the
                    // array needs at least 22 entries.
                    H.D.weapons[i].currentLevel = System.Convert.ToInt32(response.ScriptData.BaseData["weapon" + i + "Level"].ToString());
                }
                            
                // Money
                H.D.money = System.Convert.ToInt32(response.ScriptData.BaseData["pMoney"].ToString());
                            
                // Gold
                H.D.gold = System.Convert.ToInt32(response.ScriptData.BaseData["pGold"].ToString());
                            
                // XP
                H.D.xp = System.Convert.ToInt32(response.ScriptData.BaseData["pXP"].ToString());
                            
                // Level
                H.D.level = System.Convert.ToInt32(response.ScriptData.BaseData["pLevel"].ToString());
                            
                // Grenade amount
                H.D.grenadeAmount = System.Convert.ToInt32(response.ScriptData.BaseData["gAmount"].ToString());
                            
                // Painkiller
                H.D.painkillerAmount = System.Convert.ToInt32(response.ScriptData.BaseData["pAmount"].ToString());

                // Primary weapon
                H.D.primaryWeapon = System.Convert.ToInt32(response.ScriptData.BaseData["pPrimary"].ToString());

                // Secondary weapon
                H.D.secondaryWeapon = System.Convert.ToInt32(response.ScriptData.BaseData["pSecondary"].ToString());

                H.XPBoost = System.Convert.ToInt32(response.ScriptData.BaseData["pXPBoost"].ToString());

                H.MoneyBoost = System.Convert.ToInt32(response.ScriptData.BaseData["pMoneyBoost"].ToString());

                // NoAds is stored as an int; only 1 turns it on, any other number leaves it off.
                int _noAds = System.Convert.ToInt32(response.ScriptData.BaseData["NoAds"].ToString());

                if (_noAds == 1)
                {
                    H.NoAds = true;
                }
                else
                {
                    H.NoAds = false;
                }

                // Weapon process data is fetched only after the player fields are set, and that
                // coroutine is what opens the menu.
                StartCoroutine(GetWeaponProcesses());
            }
            else 
            {
                GetPlayerOffline();
                ShowOfflinePlayButton();
				ShowModule("FAILED TO FETCH INFO");
            }
        });
    }

    /// <summary>
    /// Send returns before the response arrives, so waitFor holds the scene change until the
    /// callback has filled in every weapon. On an error the scene stays and PLAY OFFLINE is offered.
    /// </summary>
    IEnumerator GetWeaponProcesses()
    {
        bool waitFor = true;
        new LogEventRequest().SetEventKey("GetAllWeaponProcesses").Send((rspns) =>
        {
            if (!rspns.HasErrors)
            {
                // isInProcess arrives as a number: it is parsed to int, then Convert.ToBoolean
                // maps 0 to false and any other value to true. Start times are parsed as 64-bit
                // integers; keys follow w{index}IsInProcess and w{index}StartTime for indices 0 to
                // 21.
                H.D.weapons[0].isInProcess = System.Convert.ToBoolean(System.Convert.ToInt32(rspns.ScriptData.BaseData["w0IsInProcess"].ToString()));
                H.D.weapons[0].processStartTime = System.Convert.ToInt64(rspns.ScriptData.BaseData["w0StartTime"].ToString());

                H.D.weapons[1].isInProcess = System.Convert.ToBoolean(System.Convert.ToInt32(rspns.ScriptData.BaseData["w1IsInProcess"].ToString()));
                H.D.weapons[1].processStartTime = System.Convert.ToInt64(rspns.ScriptData.BaseData["w1StartTime"].ToString());

                H.D.weapons[2].isInProcess = System.Convert.ToBoolean(System.Convert.ToInt32(rspns.ScriptData.BaseData["w2IsInProcess"].ToString()));
                H.D.weapons[2].processStartTime = System.Convert.ToInt64(rspns.ScriptData.BaseData["w2StartTime"].ToString());

                H.D.weapons[3].isInProcess = System.Convert.ToBoolean(System.Convert.ToInt32(rspns.ScriptData.BaseData["w3IsInProcess"].ToString()));
                H.D.weapons[3].processStartTime = System.Convert.ToInt64(rspns.ScriptData.BaseData["w3StartTime"].ToString());

                H.D.weapons[4].isInProcess = System.Convert.ToBoolean(System.Convert.ToInt32(rspns.ScriptData.BaseData["w4IsInProcess"].ToString()));
                H.D.weapons[4].processStartTime = System.Convert.ToInt64(rspns.ScriptData.BaseData["w4StartTime"].ToString());

                H.D.weapons[5].isInProcess = System.Convert.ToBoolean(System.Convert.ToInt32(rspns.ScriptData.BaseData["w5IsInProcess"].ToString()));
                H.D.weapons[5].processStartTime = System.Convert.ToInt64(rspns.ScriptData.BaseData["w5StartTime"].ToString());

                H.D.weapons[6].isInProcess = System.Convert.ToBoolean(System.Convert.ToInt32(rspns.ScriptData.BaseData["w6IsInProcess"].ToString()));
                H.D.weapons[6].processStartTime = System.Convert.ToInt64(rspns.ScriptData.BaseData["w6StartTime"].ToString());

                H.D.weapons[7].isInProcess = System.Convert.ToBoolean(System.Convert.ToInt32(rspns.ScriptData.BaseData["w7IsInProcess"].ToString()));
                H.D.weapons[7].processStartTime = System.Convert.ToInt64(rspns.ScriptData.BaseData["w7StartTime"].ToString());

                H.D.weapons[8].isInProcess = System.Convert.ToBoolean(System.Convert.ToInt32(rspns.ScriptData.BaseData["w8IsInProcess"].ToString()));
                H.D.weapons[8].processStartTime = System.Convert.ToInt64(rspns.ScriptData.BaseData["w8StartTime"].ToString());

                H.D.weapons[9].isInProcess = System.Convert.ToBoolean(System.Convert.ToInt32(rspns.ScriptData.BaseData["w9IsInProcess"].ToString()));
                H.D.weapons[9].processStartTime = System.Convert.ToInt64(rspns.ScriptData.BaseData["w9StartTime"].ToString());

                H.D.weapons[10].isInProcess = System.Convert.ToBoolean(System.Convert.ToInt32(rspns.ScriptData.BaseData["w10IsInProcess"].ToString()));
                H.D.weapons[10].processStartTime = System.Convert.ToInt64(rspns.ScriptData.BaseData["w10StartTime"].ToString());

                H.D.weapons[11].isInProcess = System.Convert.ToBoolean(System.Convert.ToInt32(rspns.ScriptData.BaseData["w11IsInProcess"].ToString()));
                H.D.weapons[11].processStartTime = System.Convert.ToInt64(rspns.ScriptData.BaseData["w11StartTime"].ToString());

                H.D.weapons[12].isInProcess = System.Convert.ToBoolean(System.Convert.ToInt32(rspns.ScriptData.BaseData["w12IsInProcess"].ToString()));
                H.D.weapons[12].processStartTime = System.Convert.ToInt64(rspns.ScriptData.BaseData["w12StartTime"].ToString());

                H.D.weapons[13].isInProcess = System.Convert.ToBoolean(System.Convert.ToInt32(rspns.ScriptData.BaseData["w13IsInProcess"].ToString()));
                H.D.weapons[13].processStartTime = System.Convert.ToInt64(rspns.ScriptData.BaseData["w13StartTime"].ToString());

                H.D.weapons[14].isInProcess = System.Convert.ToBoolean(System.Convert.ToInt32(rspns.ScriptData.BaseData["w14IsInProcess"].ToString()));
                H.D.weapons[14].processStartTime = System.Convert.ToInt64(rspns.ScriptData.BaseData["w14StartTime"].ToString());

                H.D.weapons[15].isInProcess = System.Convert.ToBoolean(System.Convert.ToInt32(rspns.ScriptData.BaseData["w15IsInProcess"].ToString()));
                H.D.weapons[15].processStartTime = System.Convert.ToInt64(rspns.ScriptData.BaseData["w15StartTime"].ToString());

                H.D.weapons[16].isInProcess = System.Convert.ToBoolean(System.Convert.ToInt32(rspns.ScriptData.BaseData["w16IsInProcess"].ToString()));
                H.D.weapons[16].processStartTime = System.Convert.ToInt64(rspns.ScriptData.BaseData["w16StartTime"].ToString());

                H.D.weapons[17].isInProcess = System.Convert.ToBoolean(System.Convert.ToInt32(rspns.ScriptData.BaseData["w17IsInProcess"].ToString()));
                H.D.weapons[17].processStartTime = System.Convert.ToInt64(rspns.ScriptData.BaseData["w17StartTime"].ToString());

                H.D.weapons[18].isInProcess = System.Convert.ToBoolean(System.Convert.ToInt32(rspns.ScriptData.BaseData["w18IsInProcess"].ToString()));
                H.D.weapons[18].processStartTime = System.Convert.ToInt64(rspns.ScriptData.BaseData["w18StartTime"].ToString());

                H.D.weapons[19].isInProcess = System.Convert.ToBoolean(System.Convert.ToInt32(rspns.ScriptData.BaseData["w19IsInProcess"].ToString()));
                H.D.weapons[19].processStartTime = System.Convert.ToInt64(rspns.ScriptData.BaseData["w19StartTime"].ToString());

                H.D.weapons[20].isInProcess = System.Convert.ToBoolean(System.Convert.ToInt32(rspns.ScriptData.BaseData["w20IsInProcess"].ToString()));
                H.D.weapons[20].processStartTime = System.Convert.ToInt64(rspns.ScriptData.BaseData["w20StartTime"].ToString());

                H.D.weapons[21].isInProcess = System.Convert.ToBoolean(System.Convert.ToInt32(rspns.ScriptData.BaseData["w21IsInProcess"].ToString()));
                H.D.weapons[21].processStartTime = System.Convert.ToInt64(rspns.ScriptData.BaseData["w21StartTime"].ToString());

                // Releases the WaitWhile below; set only on success.
                waitFor = false;
            }
            else
            {
                GetPlayerOffline();
                ShowOfflinePlayButton();
                ShowModule("FAILED TO FETCH INFO");
            }
        });

        // WaitWhile checks waitFor once per frame, so the scene change happens on a frame after
        // the callback has run.
        yield return new WaitWhile(() => waitFor);

        SceneLoader.OpenScene("MainMenu_test");
    }

    /// <summary>
    /// Each call replaces the previous text, so in a chain of calls only the last message stays
    /// visible.
    /// </summary>
    void ShowModule(string _text)
    {
        InfoText.text = _text;
        InfoModule.SetActive(true);
    }

    void HideModule()
    {
        InfoModule.SetActive(false);
    }
}
