/*
 * Wraps Unity's Social API for Google Play Games. It signs the user in, reports two values to two
 * leaderboards and opens the leaderboard UI, either from static calls or when this object is
 * clicked. Each leaderboard call casts Social.Active to PlayGamesPlatform, so that platform must
 * be the active one, or the cast throws InvalidCastException.
 */
using UnityEngine;

public class GooglePlay : MonoBehaviour
{

    public static string leaderboard = DataGame.LeaderboardID;
    public static string leaderboardCount = DataGame.LeaderboardCountID;
    /// <summary>
    /// The flag is cleared before Authenticate runs, so LoginGooglePlay makes only one sign-in
    /// attempt per run, even if it fails. ShowLeaderboar and OnMouseDown ignore this flag.
    /// </summary>
    public static bool _isLoadOnce = true;
    public static void LoginGooglePlay()
    {
        if (!Social.localUser.authenticated&&_isLoadOnce)
        {
            _isLoadOnce = false;
            Social.localUser.Authenticate((bool success) =>
            {
                if (success)
                {
                    Debug.Log("You've successfully logged in");
                }
                else
                {
                    Debug.Log("Login failed for some reason");
                }
            });
        }
        
    }

    /// <summary>
    /// Reporting is skipped without any message when the user is not signed in, and a failed report
    /// is only logged, with no retry.
    /// </summary>
    public static void PostScore(int score)
    {
        if (Social.localUser.authenticated)
        {
            Social.ReportScore(score,leaderboard , (bool success) =>
            {
                if (success)
                {
                    Debug.Log("POST OK 1111");
                }
                else
                {
                    Debug.Log("POST FAIL");
                }
            });
        }
        
    }
    /// <summary>
    /// Same flow as PostScore, but this one targets the leaderboardCount board.
    /// </summary>
    public static void PostCount(int cout)
    {
        if (Social.localUser.authenticated)
        {
            Social.ReportScore(cout, leaderboardCount, (bool success) =>
            {
                if (success)
                {
                    Debug.Log("POST OK 1111");
                }
                else
                {
                    Debug.Log("POST FAIL");
                }
            });
        }

    }
    public static void ShowLeaderboar()
    {
        if (Social.localUser.authenticated)
        {
            ((GooglePlayGames.PlayGamesPlatform)Social.Active).ShowLeaderboardUI(leaderboard);
        }else
        {
            // If sign-in succeeds, the leaderboard opens from inside the callback, so one tap both
            // signs the user in and shows the board.
            Social.localUser.Authenticate((bool success) =>
            {
                if (success)
                {
                    Debug.Log("You've successfully logged in");
                    ((GooglePlayGames.PlayGamesPlatform)Social.Active).ShowLeaderboardUI(leaderboard);
                }
                else
                {
                    Debug.Log("Login failed for some reason");
                }
            });
        }


    }

    /// <summary>
    /// Unity calls this when this object's collider is clicked. The object's name chooses which
    /// leaderboard to use.
    /// </summary>
    private void OnMouseDown()
    {
        if (gameObject.name == "Leaderboard")
        {

            if (Social.localUser.authenticated)
            {
                ((GooglePlayGames.PlayGamesPlatform)Social.Active).ShowLeaderboardUI(leaderboard);
            }
            else
            {
                Social.localUser.Authenticate((bool success) =>
                {
                    if (success)
                    {
                        Debug.Log("You've successfully logged in");
                        ((GooglePlayGames.PlayGamesPlatform)Social.Active).ShowLeaderboardUI(leaderboard);
                    }
                    else
                    {
                        Debug.Log("Login failed for some reason");
                    }
                });
            }

        }
        if (gameObject.name == "Leaderboard1")
        {

            if (Social.localUser.authenticated)
            {
                ((GooglePlayGames.PlayGamesPlatform)Social.Active).ShowLeaderboardUI(leaderboardCount);
            }
            else
            {
                // A successful sign-in here only writes a log line, so the count board opens on a
                // later tap, once the user is authenticated.
                Social.localUser.Authenticate((bool success) =>
                {
                    if (success)
                    {
                        Debug.Log("You've successfully logged in");
                    }
                    else
                    {
                        Debug.Log("Login failed for some reason");
                    }
                });
            }

        }
    }
}
