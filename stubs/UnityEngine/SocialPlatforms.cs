// Stand-in for Unity's Social API (outside engine that can't be had here): the local platform answers as a user who cancelled sign-in.
using System;

namespace UnityEngine.SocialPlatforms
{
    public interface IUserProfile
    {
        string userName { get; }
        string id { get; }
    }

    public interface ILocalUser : IUserProfile
    {
        void Authenticate(Action<bool> callback);
        void Authenticate(Action<bool, string> callback);
        bool authenticated { get; }
    }

    public interface IAchievement
    {
        string id { get; set; }
        double percentCompleted { get; set; }
        bool completed { get; }
    }

    public interface ISocialPlatform
    {
        ILocalUser localUser { get; }
        void ReportProgress(string achievementID, double progress, Action<bool> callback);
        void ReportScore(long score, string board, Action<bool> callback);
        void LoadAchievements(Action<IAchievement[]> callback);
        void ShowAchievementsUI();
        void ShowLeaderboardUI();
    }

    internal sealed class LocalUser : ILocalUser
    {
        public string userName
        {
            get { return ""; }
        }

        public string id
        {
            get { return ""; }
        }

        public bool authenticated
        {
            get { return false; }
        }

        /// <summary>
        /// Sign-in always fails here, calling back with false and leaving authenticated false.
        /// Unity's own local platform instead reports success for a sample local user.
        /// </summary>
        public void Authenticate(Action<bool> callback)
        {
            callback(false);
        }

        public void Authenticate(Action<bool, string> callback)
        {
            callback(false, "Authentication canceled");
        }
    }

    internal sealed class LocalPlatform : ISocialPlatform
    {
        readonly LocalUser m_User = new LocalUser();

        public ILocalUser localUser
        {
            get { return m_User; }
        }

        public void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            if (callback != null)
                callback(false);
        }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            if (callback != null)
                callback(false);
        }

        public void LoadAchievements(Action<IAchievement[]> callback)
        {
            if (callback != null)
                callback(new IAchievement[0]);
        }

        public void ShowAchievementsUI()
        {
        }

        public void ShowLeaderboardUI()
        {
        }
    }
}

namespace UnityEngine
{
    using UnityEngine.SocialPlatforms;

    public static class Social
    {
        static ISocialPlatform s_Active;

        public static ISocialPlatform Active
        {
            get
            {
                if (s_Active == null)
                    s_Active = new LocalPlatform();
                return s_Active;
            }
            set { s_Active = value; }
        }

        public static ILocalUser localUser
        {
            get { return Active.localUser; }
        }

        public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            Active.ReportProgress(achievementID, progress, callback);
        }

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            Active.ReportScore(score, board, callback);
        }

        public static void LoadAchievements(Action<IAchievement[]> callback)
        {
            Active.LoadAchievements(callback);
        }

        public static void ShowAchievementsUI()
        {
            Active.ShowAchievementsUI();
        }

        public static void ShowLeaderboardUI()
        {
            Active.ShowLeaderboardUI();
        }
    }
}
