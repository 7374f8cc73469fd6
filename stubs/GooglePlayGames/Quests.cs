// Stand-in for the Google Play Games plugin's quests API (outside library that can't be had here); quests are kept in memory, one made for each id asked for.
using System;
using System.Collections.Generic;

namespace GooglePlayGames.BasicApi.Quests
{
    public enum QuestUiResult
    {
        UserRequestsQuestAcceptance,
        UserRequestsMilestoneClaiming,
        UserCanceled
    }

    public enum QuestAcceptStatus
    {
        Success,
        NotAuthorized
    }

    public enum QuestClaimMilestoneStatus
    {
        Success,
        NotAuthorized,
        MilestoneClaimFailed
    }

    /// <summary>
    /// Only four members exist here. The plugin's IQuest also carries a name, a description, image
    /// links, the accepted time and a state, and its status enums hold more values.
    /// </summary>
    public interface IQuest
    {
        string Id { get; }

        IQuestMilestone Milestone { get; }

        DateTime StartTime { get; }

        DateTime ExpirationTime { get; }
    }

    public interface IQuestMilestone
    {
        string EventId { get; }

        ulong CurrentCount { get; }

        ulong TargetCount { get; }
    }

    public interface IQuestsClient
    {
        void ShowAllQuestsUI(Action<QuestUiResult, IQuest, IQuestMilestone> callback);

        void Accept(IQuest quest, Action<QuestAcceptStatus, IQuest> callback);

        void Fetch(DataSource source, string questId, Action<ResponseStatus, IQuest> callback);

        void ClaimMilestone(IQuestMilestone milestone, Action<QuestClaimMilestoneStatus, IQuest, IQuestMilestone> callback);
    }

    internal class LocalQuest : IQuest, IQuestMilestone
    {
        public string Id { get; set; }

        public IQuestMilestone Milestone
        {
            get { return this; }
        }

        public DateTime StartTime { get; set; }

        public DateTime ExpirationTime { get; set; }

        public string EventId { get; set; }

        public ulong CurrentCount { get; set; }

        public ulong TargetCount { get; set; }

        public bool Accepted;
        public bool Claimed;
    }
}
