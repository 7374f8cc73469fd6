// Stand-in for the Google Play Games plugin's PlayGamesPlatform (outside library that can't be had here): not signed in unless test code or the host sets TestUserId.
using System;
using System.Collections.Generic;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.Events;
using GooglePlayGames.BasicApi.Quests;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform
    {
        private static PlayGamesPlatform m_Instance;

        private readonly PlayGamesLocalUser m_LocalUser;
        private readonly LocalQuestsClient m_Quests;
        private readonly Dictionary<string, PlayGamesAchievement> m_Achievements = new Dictionary<string, PlayGamesAchievement>();
        private readonly Dictionary<string, long> m_Scores = new Dictionary<string, long>();
        internal string m_UserId;

        // Test/host switch, off by default: a sign-in succeeds as this player id (null = the person cancels every sign-in).
        public static string TestUserId { get; set; }

        public static bool DebugLogEnabled { get; set; }

        private PlayGamesPlatform()
        {
            m_LocalUser = new PlayGamesLocalUser(this);
            m_Quests = new LocalQuestsClient(this);
        }

        public static PlayGamesPlatform Instance
        {
            get
            {
                if (m_Instance == null)
                {
                    m_Instance = new PlayGamesPlatform();
                }
                return m_Instance;
            }
        }

        public static PlayGamesPlatform Activate()
        {
            Social.Active = Instance;
            return Instance;
        }

        public ILocalUser localUser
        {
            get { return m_LocalUser; }
        }

        public IQuestsClient Quests
        {
            get { return m_Quests; }
        }

        public IEventsClient Events
        {
            get { return m_Quests; }
        }

        public bool IsAuthenticated()
        {
            return m_UserId != null;
        }

        public string GetUserId()
        {
            return m_UserId ?? "0";
        }

        /// <summary>
        /// Returns a made-up code built from the player id at once, with no server request. When
        /// signed out, it gives SignInRequired and null.
        /// </summary>
        public void GetServerAuthCode(Action<CommonStatusCodes, string> callback)
        {
            if (IsAuthenticated())
            {
                callback(CommonStatusCodes.Success, "local-auth-code-" + m_UserId);
            }
            else
            {
                callback(CommonStatusCodes.SignInRequired, null);
            }
        }

        public void SignOut()
        {
            m_UserId = null;
        }

        /// <summary>
        /// Progress stays in memory with nothing sent to the service, and only the highest value
        /// reported is kept. The callback just reports sign-in state.
        /// </summary>
        public void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            if (IsAuthenticated())
            {
                PlayGamesAchievement achievement;
                if (!m_Achievements.TryGetValue(achievementID, out achievement))
                {
                    achievement = new PlayGamesAchievement();
                    achievement.id = achievementID;
                    m_Achievements[achievementID] = achievement;
                }
                achievement.percentCompleted = Math.Max(achievement.percentCompleted, progress);
            }
            if (callback != null)
            {
                callback(IsAuthenticated());
            }
        }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            if (IsAuthenticated())
            {
                long best;
                if (!m_Scores.TryGetValue(board, out best) || score > best)
                {
                    m_Scores[board] = score;
                }
            }
            if (callback != null)
            {
                callback(IsAuthenticated());
            }
        }

        /// <summary>
        /// Lists only the achievements reported so far, not every achievement the game defines as
        /// the plugin does.
        /// </summary>
        public void LoadAchievements(Action<IAchievement[]> callback)
        {
            if (callback != null)
            {
                callback(IsAuthenticated() ? new List<PlayGamesAchievement>(m_Achievements.Values).ToArray() : new IAchievement[0]);
            }
        }

        /// <summary>
        /// Shows nothing, like ShowLeaderboardUI, where the plugin opens its screens.
        /// </summary>
        public void ShowAchievementsUI()
        {
        }

        public void ShowLeaderboardUI()
        {
        }
    }

    public class PlayGamesLocalUser : ILocalUser
    {
        private readonly PlayGamesPlatform m_Platform;

        internal PlayGamesLocalUser(PlayGamesPlatform platform)
        {
            m_Platform = platform;
        }

        public string userName
        {
            get { return m_Platform.IsAuthenticated() ? m_Platform.m_UserId : string.Empty; }
        }

        public string id
        {
            get { return m_Platform.IsAuthenticated() ? m_Platform.m_UserId : string.Empty; }
        }

        public bool authenticated
        {
            get { return m_Platform.IsAuthenticated(); }
        }

        public void Authenticate(Action<bool> callback)
        {
            Authenticate((bool success, string error) => callback(success));
        }

        /// <summary>
        /// Signs in at once as TestUserId with no screen shown. A null TestUserId leaves any
        /// earlier sign-in in place.
        /// </summary>
        public void Authenticate(Action<bool, string> callback)
        {
            if (PlayGamesPlatform.TestUserId != null)
            {
                m_Platform.m_UserId = PlayGamesPlatform.TestUserId;
            }
            if (callback != null)
            {
                callback(m_Platform.IsAuthenticated(), m_Platform.IsAuthenticated() ? null : "Authentication canceled");
            }
        }

        /// <summary>
        /// Always gives an empty PlayerStats, even when signed in, where the plugin loads the
        /// player's real figures.
        /// </summary>
        public void GetStats(Action<CommonStatusCodes, PlayerStats> callback)
        {
            callback(m_Platform.IsAuthenticated() ? CommonStatusCodes.Success : CommonStatusCodes.SignInRequired, new PlayerStats());
        }
    }

    internal class PlayGamesAchievement : IAchievement
    {
        public string id { get; set; }

        public double percentCompleted { get; set; }

        public bool completed
        {
            get { return percentCompleted >= 100.0; }
        }
    }

    internal class LocalQuestsClient : IQuestsClient, IEventsClient
    {
        private readonly PlayGamesPlatform m_Platform;
        private readonly Dictionary<string, LocalQuest> m_Quests = new Dictionary<string, LocalQuest>();
        private readonly Dictionary<string, ulong> m_EventCounts = new Dictionary<string, ulong>();

        public LocalQuestsClient(PlayGamesPlatform platform)
        {
            m_Platform = platform;
        }

        public void ShowAllQuestsUI(Action<QuestUiResult, IQuest, IQuestMilestone> callback)
        {
            callback(QuestUiResult.UserCanceled, null, null);
        }

        public void Accept(IQuest quest, Action<QuestAcceptStatus, IQuest> callback)
        {
            if (!m_Platform.IsAuthenticated())
            {
                callback(QuestAcceptStatus.NotAuthorized, quest);
                return;
            }
            LocalQuest local = quest as LocalQuest;
            if (local != null)
            {
                local.Accepted = true;
            }
            callback(QuestAcceptStatus.Success, quest);
        }

        /// <summary>
        /// Any id yields a quest, made on first request with an empty event id, a zero target and a
        /// seven-day window, unlike the plugin, which asks the service.
        /// </summary>
        public void Fetch(DataSource source, string questId, Action<ResponseStatus, IQuest> callback)
        {
            if (!m_Platform.IsAuthenticated())
            {
                callback(ResponseStatus.NotAuthorized, null);
                return;
            }
            LocalQuest quest;
            if (!m_Quests.TryGetValue(questId ?? string.Empty, out quest))
            {
                quest = new LocalQuest();
                quest.Id = questId;
                quest.EventId = string.Empty;
                quest.StartTime = DateTime.UtcNow;
                quest.ExpirationTime = DateTime.UtcNow.AddDays(7);
                m_Quests[quest.Id ?? string.Empty] = quest;
            }
            callback(ResponseStatus.Success, quest);
        }

        public void ClaimMilestone(IQuestMilestone milestone, Action<QuestClaimMilestoneStatus, IQuest, IQuestMilestone> callback)
        {
            LocalQuest quest = milestone as LocalQuest;
            if (!m_Platform.IsAuthenticated())
            {
                callback(QuestClaimMilestoneStatus.NotAuthorized, quest, milestone);
            }
            else if (quest == null || quest.Claimed || quest.CurrentCount < quest.TargetCount)
            {
                callback(QuestClaimMilestoneStatus.MilestoneClaimFailed, quest, milestone);
            }
            else
            {
                quest.Claimed = true;
                callback(QuestClaimMilestoneStatus.Success, quest, milestone);
            }
        }

        public void IncrementEvent(string eventId, uint stepsToIncrement)
        {
            ulong count;
            m_EventCounts.TryGetValue(eventId ?? string.Empty, out count);
            count += stepsToIncrement;
            m_EventCounts[eventId ?? string.Empty] = count;
            foreach (LocalQuest quest in m_Quests.Values)
            {
                if (quest.EventId == eventId)
                {
                    quest.CurrentCount = count;
                }
            }
        }
    }
}
