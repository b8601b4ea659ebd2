// Stand-ins for the engine's device and online services (UnityEngine): Ping, the Social sign-in
// and leaderboard service, and the Android Java bridge. No network or device is reached: a ping
// is done at once, Social keeps what is reported in memory and its screens write it to the log,
// and Java calls are written to the log.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Ping
    {
        public bool isDone = true;
        public Ping(string address) { }
    }

    public class LocalUser
    {
        public bool authenticated;

        public void Authenticate(Action<bool> callback)
        {
            authenticated = true;
            callback(true);
        }
    }

    public static class Social
    {
        public static LocalUser localUser = new LocalUser();
        /// <summary>What was reported: the last score of each leaderboard and progress of each achievement.</summary>
        public static readonly Dictionary<string, long> scores = new Dictionary<string, long>();
        public static readonly Dictionary<string, double> progress = new Dictionary<string, double>();

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            if (localUser.authenticated)
                scores[board] = score;
            callback(localUser.authenticated);
        }

        public static void ReportProgress(string achievementID, double value, Action<bool> callback)
        {
            if (localUser.authenticated)
                progress[achievementID] = value;
            callback(localUser.authenticated);
        }

        public static void ShowLeaderboardUI()
        {
            foreach (KeyValuePair<string, long> score in scores)
                Debug.Log("Leaderboard " + score.Key + ": " + score.Value);
        }

        public static void ShowAchievementsUI()
        {
            foreach (KeyValuePair<string, double> achievement in progress)
                Debug.Log("Achievement " + achievement.Key + ": " + achievement.Value);
        }
    }

    public delegate void AndroidJavaRunnable();

    public class AndroidJavaObject : IDisposable
    {
        readonly string className;

        public AndroidJavaObject(string className) { this.className = className; }

        public void Call(string methodName, params object[] args)
        {
            Debug.Log(className + "." + methodName + "(" + string.Join(", ", args) + ")");
            foreach (object arg in args)
                if (arg is AndroidJavaRunnable)
                    ((AndroidJavaRunnable)arg)();
        }

        public T GetStatic<T>(string fieldName) { return (T)(object)new AndroidJavaObject(className + "." + fieldName); }
        public T CallStatic<T>(string methodName, params object[] args) { return (T)(object)new AndroidJavaObject(className + "." + methodName + "()"); }
        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
