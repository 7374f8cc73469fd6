// Stand-in for Voxel Busters Native Plugins' share views and composers (outside library that can't be had here).
namespace VoxelBusters.NativePlugins
{
    public enum eShareResult
    {
        CLOSED,
        COMPLETED
    }

    /// <summary>
    /// Empty here, while the plugin's enum names the services a share sheet can exclude.
    /// </summary>
    public enum eShareOptions
    {
    }

    public enum eTwitterComposerResult
    {
    }

    public interface IShareView
    {
    }

    public class MailShareComposer : IShareView
    {
        public string Subject { get; set; }

        public string Body { get; set; }

        public bool IsHTMLBody { get; set; }

        public string[] ToRecipients { get; set; }

        public string[] CCRecipients { get; set; }

        public string[] BCCRecipients { get; set; }
    }

    public class MessageShareComposer : IShareView
    {
        public string Body { get; set; }

        public string[] ToRecipients { get; set; }
    }

    public class WhatsAppShareComposer : IShareView
    {
        public string Text { get; set; }
    }

    public class ShareSheet : IShareView
    {
        public string Text { get; set; }

        public eShareOptions[] ExcludedShareOptions { get; set; }
    }

    public class SocialShareSheet : ShareSheet
    {
    }

    public abstract class SocialShareComposerBase : IShareView
    {
        public string Text { get; set; }
    }

    public class TwitterShareComposer : SocialShareComposerBase
    {
    }

    public class FBShareComposer : SocialShareComposerBase
    {
    }
}
