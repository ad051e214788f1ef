// Stand-in for the Google Play Games plugin: not the sign-in service. Sign-in succeeds unless the
// environment variable PLAYGAMES_SIGNIN is "fail"; the best score of each leaderboard is kept in a
// small file (PLAYGAMES_SCORES names another one), formatted with thousands separators as the service
// shows it, and the leaderboard UI is printed. A player with no score has no PlayerScore.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;
using GooglePlayGames.BasicApi;

namespace GooglePlayGames
{
    public class PlayGamesPlatform
    {
        public static bool DebugLogEnabled;
        public static PlayGamesPlatform Instance { get; private set; }
        public readonly PlayGamesLocalUser localUser = new PlayGamesLocalUser();

        static string ScoresFile
        {
            get
            {
                return Environment.GetEnvironmentVariable("PLAYGAMES_SCORES")
                    ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "UnityStandIn", "leaderboards.json");
            }
        }

        public static void InitializeInstance(PlayGamesClientConfiguration configuration) { Instance = new PlayGamesPlatform(); }
        /// <summary>
        /// This does nothing here. The plugin's Activate makes it the active Social platform.
        /// </summary>
        public static void Activate() { }

        public void Authenticate(Action<bool> callback, bool silent)
        {
            localUser.authenticated = Environment.GetEnvironmentVariable("PLAYGAMES_SIGNIN") != "fail";
            Console.WriteLine("[Play Games] sign-in " + (localUser.authenticated ? "succeeded" : "failed"));
            callback(localUser.authenticated);
        }

        public void SignOut() { localUser.authenticated = false; }

        public void ReportScore(long score, string leaderboardId, Action<bool> callback)
        {
            Dictionary<string, long> best = Scores();
            if (!best.ContainsKey(leaderboardId) || best[leaderboardId] < score)
                best[leaderboardId] = score;
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(ScoresFile)));
            File.WriteAllText(ScoresFile, JsonSerializer.Serialize(best));
            Console.WriteLine("[Play Games] score " + score + " reported to " + leaderboardId);
            callback(true);
        }

        /// <summary>
        /// The start, rowCount, collection and timeSpan arguments are ignored here, though the
        /// plugin uses them to choose what to fetch.
        /// </summary>
        public void LoadScores(string leaderboardId, LeaderboardStart start, int rowCount, LeaderboardCollection collection,
            LeaderboardTimeSpan timeSpan, Action<LeaderboardScoreData> callback)
        {
            long score;
            PlayGamesScore player = Scores().TryGetValue(leaderboardId, out score)
                ? new PlayGamesScore { value = score, formattedValue = score.ToString("N0", CultureInfo.InvariantCulture) }
                : null;
            callback(new LeaderboardScoreData { PlayerScore = player });
        }

        public void ShowLeaderboardUI(string leaderboardId)
        {
            Console.WriteLine("[Play Games] leaderboard " + leaderboardId + ": your best " + Best(leaderboardId));
        }

        long Best(string leaderboardId)
        {
            long score;
            return Scores().TryGetValue(leaderboardId, out score) ? score : 0;
        }

        static Dictionary<string, long> Scores()
        {
            return File.Exists(ScoresFile)
                ? JsonSerializer.Deserialize<Dictionary<string, long>>(File.ReadAllText(ScoresFile))
                : new Dictionary<string, long>();
        }
    }

    public class PlayGamesLocalUser
    {
        public bool authenticated;
    }

    public class PlayGamesScore
    {
        public long value;
        public string formattedValue;
    }
}

namespace GooglePlayGames.BasicApi
{
    public enum LeaderboardStart { TopScores, PlayerCentered }
    public enum LeaderboardCollection { Public, Social }
    public enum LeaderboardTimeSpan { Daily, Weekly, AllTime }

    public class LeaderboardScoreData
    {
        public PlayGamesScore PlayerScore;
    }

    public class PlayGamesClientConfiguration
    {
        public class Builder
        {
            public PlayGamesClientConfiguration Build() { return new PlayGamesClientConfiguration(); }
        }
    }
}
