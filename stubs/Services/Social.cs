// Stand-in for Unity's Social API (UnityEngine.Social, UnityEngine.SocialPlatforms) as the Google
// Play Games plugin serves it: sign-in succeeds at once; leaderboards keep each board's best score
// (cleared on Engine.Resetting) and print what is posted and shown.
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        void Authenticate(Action<bool> callback);
    }

    internal class LocalUser : ILocalUser
    {
        public void Authenticate(Action<bool> callback)
        {
            if (callback != null) callback(true);
        }
    }
}

namespace UnityEngine
{
    public static class Social
    {
        static readonly ILocalUser user = new LocalUser();
        static readonly List<string> boards = new List<string>();              // in order of first post
        static readonly Dictionary<string, long> best = new Dictionary<string, long>();

        static Social()
        {
            Engine.Resetting += () => { boards.Clear(); best.Clear(); };
        }

        public static ILocalUser localUser
        {
            get { return user; }
        }

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            board = board ?? "";
            if (!best.ContainsKey(board)) { boards.Add(board); best[board] = score; }
            else if (score > best[board]) best[board] = score;
            Console.WriteLine("leaderboard " + board + ": " + score + (best[board] > score ? " (best " + best[board] + ")" : ""));
            if (callback != null) callback(true);
        }

        public static void ShowLeaderboardUI()
        {
            if (boards.Count == 0) { Console.WriteLine("leaderboards: none yet"); return; }
            foreach (string b in boards) Console.WriteLine("leaderboard " + b + ": " + best[b]);
        }
    }
}
