// Stand-in for Voxel Busters Native Plugins' sharing service (outside library that can't be had here); no native view opens, every view reports closed.
using UnityEngine;

namespace VoxelBusters.NativePlugins.Sharing
{
    public class NPSharing
    {
        public delegate void SharingCompletion(eShareResult result);

        /// <summary>
        /// Every service reports available here whatever the device, while the plugin asks the
        /// platform whether each service can be used.
        /// </summary>
        public bool IsMailServiceAvailable()
        {
            return true;
        }

        public bool IsMessagingServiceAvailable()
        {
            return true;
        }

        public bool IsWhatsAppServiceAvailable()
        {
            return true;
        }

        public bool IsTwitterShareServiceAvailable()
        {
            return true;
        }

        public bool IsFBShareServiceAvailable()
        {
            return true;
        }

        public void ShowView(IShareView _shareView, SharingCompletion _onCompletion)
        {
            MailShareComposer mail = _shareView as MailShareComposer;
            Debug.Log("NPBinding.Sharing: " + (_shareView == null ? "null" : _shareView.GetType().Name) + (mail == null ? "" : " to " + string.Join(",", mail.ToRecipients ?? new string[0]) + " \"" + mail.Subject + "\"") + " closed");
            if (_onCompletion != null)
            {
                _onCompletion(eShareResult.CLOSED);
            }
        }
    }
}
