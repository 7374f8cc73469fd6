// Stand-in for the Internet Reachability Verifier asset (outside library that can't be had here); this machine's loopback counts as a verified net.
public class InternetReachabilityVerifier
{
    public enum Status
    {
        Offline,
        PendingVerification,
        Error,
        Mismatch,
        NetVerified
    }

    public delegate void StatusChangedDelegate(Status newStatus);

    private static InternetReachabilityVerifier m_Instance;

    public StatusChangedDelegate statusChangedDelegate;

    public static InternetReachabilityVerifier Instance
    {
        get
        {
            if (m_Instance == null)
            {
                m_Instance = new InternetReachabilityVerifier();
            }
            return m_Instance;
        }
    }

    public Status status
    {
        get { return Status.NetVerified; }
    }
}
