// Stand-in for the Google Play Games plugin's BasicApi types (outside library that can't be had here).
namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Only three codes exist here, numbered 0 to 2. The plugin's enum has more codes and gives
    /// SuccessCached -1, Success 0 and SignInRequired 4, so any value compared or stored as a
    /// number differs.
    /// </summary>
    public enum CommonStatusCodes
    {
        SuccessCached,
        Success,
        SignInRequired
    }

    public enum DataSource
    {
        ReadCacheOrNetwork
    }

    public enum ResponseStatus
    {
        Success,
        SuccessWithStale,
        NotAuthorized
    }

    // A local player's statistics: none is known here, so every Has...() answers false.
    public class PlayerStats
    {
        private float m_AvgSessonLength = -1f;
        private float m_ChurnProbability = -1f;
        private int m_DaysSinceLastPlayed = -1;
        private int m_NumberOfPurchases = -1;
        private int m_NumberOfSessions = -1;
        private float m_SessPercentile = -1f;
        private float m_SpendPercentile = -1f;
        private float m_SpendProbability = -1f;

        public float AvgSessonLength
        {
            get { return m_AvgSessonLength; }
        }

        public float ChurnProbability
        {
            get { return m_ChurnProbability; }
        }

        public int DaysSinceLastPlayed
        {
            get { return m_DaysSinceLastPlayed; }
        }

        public int NumberOfPurchases
        {
            get { return m_NumberOfPurchases; }
        }

        public int NumberOfSessions
        {
            get { return m_NumberOfSessions; }
        }

        public float SessPercentile
        {
            get { return m_SessPercentile; }
        }

        public float SpendPercentile
        {
            get { return m_SpendPercentile; }
        }

        public float SpendProbability
        {
            get { return m_SpendProbability; }
        }

        public bool HasAvgSessonLength()
        {
            return m_AvgSessonLength >= 0f;
        }

        public bool HasChurnProbability()
        {
            return m_ChurnProbability >= 0f;
        }

        public bool HasDaysSinceLastPlayed()
        {
            return m_DaysSinceLastPlayed >= 0;
        }

        public bool HasNumberOfPurchases()
        {
            return m_NumberOfPurchases >= 0;
        }

        public bool HasNumberOfSessions()
        {
            return m_NumberOfSessions >= 0;
        }

        public bool HasSessPercentile()
        {
            return m_SessPercentile >= 0f;
        }

        public bool HasSpendPercentile()
        {
            return m_SpendPercentile >= 0f;
        }

        public bool HasSpendProbability()
        {
            return m_SpendProbability >= 0f;
        }
    }
}

namespace GooglePlayGames.BasicApi.Events
{
    public interface IEventsClient
    {
        void IncrementEvent(string eventId, uint stepsToIncrement);
    }
}
