// Stand-in for Voxel Busters Cross Platform Native Plugins' NPBinding (outside library that can't be had here).
using VoxelBusters.NativePlugins;
using VoxelBusters.NativePlugins.Sharing;

public class NPBinding
{
    private static readonly NPSharing m_Sharing = new NPSharing();
    private static readonly UI m_UI = new UI();
    private static readonly NetworkConnectivity m_NetworkConnectivity = new NetworkConnectivity();

    public static NPSharing Sharing
    {
        get { return m_Sharing; }
    }

    public static UI UI
    {
        get { return m_UI; }
    }

    public static NetworkConnectivity NetworkConnectivity
    {
        get { return m_NetworkConnectivity; }
    }
}
