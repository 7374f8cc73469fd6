// Stand-in for Mobile Native Pop-ups' MobileNativeRateUs (outside library that can't be had here); no dialog shows, it reports closed.
using System;

public enum MNDialogResult
{
    CLOSED
}

public class MobileNativeRateUs
{
    private string m_Title;
    private string m_Message;
    private string m_Yes;
    private string m_Later;
    private string m_No;
    private string m_AppleId;
    private string m_AndroidAppUrl;

    public event Action<MNDialogResult> OnComplete;

    public MobileNativeRateUs(string title, string message, string yes, string later, string no)
    {
        m_Title = title;
        m_Message = message;
        m_Yes = yes;
        m_Later = later;
        m_No = no;
    }

    public void SetAppleId(string appleId)
    {
        m_AppleId = appleId;
    }

    public void SetAndroidAppUrl(string url)
    {
        m_AndroidAppUrl = url;
    }

    public void Start()
    {
        UnityEngine.Debug.Log("MobileNativeRateUs: " + m_Title + " / " + m_Message + " [" + m_Yes + "|" + m_Later + "|" + m_No + "] " + (m_AndroidAppUrl ?? m_AppleId) + ": closed");
        if (OnComplete != null)
        {
            OnComplete(MNDialogResult.CLOSED);
        }
    }
}
