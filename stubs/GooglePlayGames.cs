// Stand-in for Google Play Games (GooglePlayGames.PlayGamesPlatform): no Google server is reached. A sign-in
// signs in; a score reported while signed in is kept on its board; the leaderboard UI prints the board.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform, ILocalUser
    {
        readonly Dictionary<string, List<long>> _boards = new Dictionary<string, List<long>>();

        public static void Activate() { Social.Active = new PlayGamesPlatform(); }

        public ILocalUser localUser { get { return this; } }
        public bool authenticated { get; private set; }

        public void Authenticate(Action<bool> callback)
        {
            Engine.Later(() => { authenticated = true; callback(true); });
        }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            Engine.Later(() =>
            {
                if (authenticated)
                {
                    if (!_boards.ContainsKey(board)) _boards[board] = new List<long>();
                    _boards[board].Add(score);
                }
                callback(authenticated);
            });
        }

        public void ShowLeaderboardUI(string board)
        {
            Debug.Log("leaderboard " + board + ": " + (_boards.ContainsKey(board) ? string.Join(", ", _boards[board]) : ""));
        }
    }
}
