/*
 * Holds the game's shared settings as statics: ad, leaderboard and store identifiers, share texts
 * and links, and purchase pack tables. It also holds one runtime value, LevelMaxCurrent, which is
 * created only when Start runs on a DataGame instance in the scene. Other classes read these
 * fields directly, for example GooglePlay copies the leaderboard identifiers into its own statics.
 */
using UnityEngine;

public class DataGame : MonoBehaviour
{
    public static readonly string MyVersion = "60";
    public static readonly string AdmobBannerAndorid =  "YOUR_ADMOB_BANNER_ANDROID_ID" ;
    public static readonly string AdmobBannerIOS =  "YOUR_ADMOB_BANNER_IOS_ID" ;
    public static readonly string AdmobInerstitialAndorid = "YOUR_ADMOB_INTERSTITIAL_ANDROID_ID";
    public static readonly string AdmobInerstitialIOS =  "YOUR_ADMOB_INTERSTITIAL_IOS_ID" ;
    public static readonly string AdmobReWardD = "YOUR_ADMOB_REWARD_ID";
    public static readonly string AdmobReWardG = "YOUR_ADMOB_REWARD_ID";

    public static readonly string FacebookInterAndorid = "YOUR_FACEBOOK_INTERSTITIAL_ANDROID_PLACEMENT_ID";
    public static readonly string FacebookInterIOS = "YOUR_FACEBOOK_INTERSTITIAL_IOS_PLACEMENT_ID";

    /// <summary>
    /// These three fields are not readonly, unlike their neighbours, so other code may reassign
    /// them at runtime.
    /// </summary>
    public static string AppID = "YOUR_ADCOLONY_APP_ID";
    public static string InterstitialZoneID = "YOUR_ADCOLONY_INTERSTITIAL_ZONE_ID";
    public static string CurrencyZoneID =  "YOUR_ADCOLONY_CURRENCY_ZONE_ID" ;
    public static readonly string LeaderboardID = "YOUR_LEADERBOARD_ID";
    public static readonly string LeaderboardCountID = "YOUR_LEADERBOARD_ID";

    public static readonly string IAP_NAME_ITEM = "Diamond";
    public static readonly string IAP_API = "YOUR_GOOGLE_PLAY_LICENSE_KEY";

    public static readonly string FBInviteLink = " https://invite.example/app";
    public static readonly string FBShareLink = "https://play.google.com/store/apps/details?id=com.example.empiredefense";
    public static readonly string FBShareImage = "https://images.example/share.png";

    public static readonly string FBShareTitle = "Empire defense";
    public static readonly string FBShareLetPlay = "Let Play this game";
    public static readonly string FBShareCaption = "The empires of magic elements to defense your tower. Create legend for kingdom.You will join into the world of monsters, funny heroes and a lot of magic skill. The elements you choose determine the heroes that you can build. Countless combinations offer more strategies to discover.";

    public static readonly int FBBonusShare = 15;

    public static readonly string linkGame = "https://play.google.com/store/apps/details?id=com.example.empiredefense";
    /// <summary>
    /// Each inner pair holds a price label and an amount, both kept as strings, so callers must
    /// parse the amount themselves.
    /// </summary>
    public static readonly string[][] IAP_PACK_CASH =
      {
        new[] {"0,9$", "30"},
        new[] {"4,9$", "150"},
        new[] {"9,9$", "300"},
        new[] {"39,9$", "1500"}
    };
    public static readonly string IAP_NAME_ITEM_COIN1 = "Coin";
    /// <summary>
    /// Each pair holds two ints, and in every row the second value is 100 times the first, for
    /// example 50 and 5000.
    /// </summary>
    public static readonly int[][] IAP_PACK_COIN1 =
    {
        new int[] {10, 1000},
        new int[] {50, 5000},
        new int[] {10, 1000},
        new int[] {100, 10000}
    };
    public static readonly string IAP_NAME_ITEM_COIN2 = "E";
    /// <summary>
    /// This table has the same layout as IAP_PACK_COIN1 but stores its values as strings; here too,
    /// each second value is 100 times the first.
    /// </summary>
    public static readonly string[][] IAP_PACK_COIN2 =
  {
        new[] {"10", "1000"},
        new[] {"50", "5000"},
        new[] {"100", "10000"},
        new[] {"300", "30000"}
    };

    /// <summary>
    /// This stays null until Start runs. If several DataGame objects start, each one replaces the
    /// field with a component on its own GameObject.
    /// </summary>
    public static _Int LevelMaxCurrent;


    void Start()
    {
        _InitInt(ref LevelMaxCurrent, 0);
    }
    /// <summary>
    /// The ref parameter lets the static field itself receive the newly added component, which is
    /// then set to the given value.
    /// </summary>
    void _InitInt(ref _Int obj, int value = 0)
    {
        obj = gameObject.AddComponent<_Int>();
        obj.Set(value);
    }

    public static readonly int _MAXLEVEL = 47;
}
