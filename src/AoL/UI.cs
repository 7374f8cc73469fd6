/*
 * Holds an Atlases reference plus eight color constants, each written as six hex digits with no
 * leading '#'.
 */
namespace AoL
{
	public class UI
	{
		public Atlases atlases;
		public const string ERROR_RED = "CC0000";
		public const string DEFAULT_TEXT_COLOR = "121212";
		public const string SUCCESS_GREEN = "008C00";
		public const string WARNING_YELLOW = "F6CB51";
		public const string WARM_YELLOW = "FAFBAA";
		public const string DRAW_ORANGE = "FF8800";
		public const string MINT_GREEN = "CDEB8B";
		public const string BLUE = "0000FF";
	}
}
