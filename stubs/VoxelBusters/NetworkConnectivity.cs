// Stand-in for Voxel Busters Native Plugins' NetworkConnectivity (outside library that can't be had here); this machine's loopback counts as connected.
using System;

namespace VoxelBusters.NativePlugins
{
    public class NetworkConnectivity
    {
        public static Action<bool> NetworkConnectivityChangedEvent { get; set; }

        public void Initialise()
        {
            if (NetworkConnectivityChangedEvent != null)
            {
                NetworkConnectivityChangedEvent(true);
            }
        }
    }
}
