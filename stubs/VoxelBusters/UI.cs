// Stand-in for Voxel Busters Native Plugins' UI service (outside library that can't be had here).
namespace VoxelBusters.NativePlugins
{
    public class UI
    {
        public void SetPopoverPointAtLastTouchPosition()
        {
        }
    }
}
