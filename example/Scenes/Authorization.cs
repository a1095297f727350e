// Build index 1: the start screen. HPlayer publishes the balance asset, the backend, ad and shop
// managers start for the session, and Authorization connects and signs the player in.
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public static partial class Game
{
    static void Authorization()
    {
        Add<HPlayer>(Obj("HPlayer"), new { db = PlayerAsset });
        Add<GameSparksManager>(Obj("GameSparksManager"));
        Add<AdvertisementManager>(Obj("AdvertisementManager"), new
        {
            unityGameId = "1234567",
            admobBannerId = "banner",
            admobInterId = "interstitial",
            adColonyAppId = "app",
            adColonyZoneId = "zone"
        });

        GameObject shop = Obj("ShopManager");
        Add<ShopButtons>(shop);
        Add<ShopManager>(shop);

        GameObject canvas = Obj("Canvas");
        GameObject play = Obj("PlayButton", canvas);
        Button button = Add<Button>(play);
        TextMeshProUGUI label = Add<TextMeshProUGUI>(Obj("Label", play), new { text = "PLAY" });
        Add<LoadingIconRotate>(Obj("Loading", play));
        GameObject info = Obj("InfoPanel", canvas);
        TextMeshProUGUI infoText = Add<TextMeshProUGUI>(Obj("InfoText", info));
        Add<Authorization>(Obj("Authorization"), new { playBTN = button, playBTNText = label, InfoModule = info, InfoText = infoText });
    }
}
