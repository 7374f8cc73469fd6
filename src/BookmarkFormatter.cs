// Reads a bookmark node of postInitGame "bookmarks": {avatar, coordinate, name, slot} (the keys bookmarkHandler.save sends).
using SimpleJson;

public class BookmarkFormatter
{
	public BookmarkFormatter(JSONNode data)
	{
		Avatar = ConvertJson.ToInt32(data.GetValue("avatar"));
		Coordinates1D = ConvertJson.ToInt32(data.GetValue("coordinate"));
		Name = ConvertJson.ToString(data.GetValue("name"));
		Slot = ConvertJson.ToInt32(data.GetValue("slot"));
	}

	public int Avatar { get; private set; }
	public int Coordinates1D { get; private set; }
	public string Name { get; private set; }
	public int Slot { get; private set; }
}
