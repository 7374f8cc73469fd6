/// <summary>
/// Abstract base for city buildings. It keeps the tile the building sits on and a settable level,
/// and leaves the name, texts, string id, type and resource info to each subclass.
/// </summary>
public abstract class Building
{
	protected int m_Tile;
	private int m_Level;

	public Building(int tile)
	{
		m_Tile = tile;
	}

	public int Level
	{
		get { return m_Level; }
		set { m_Level = value; }
	}

	public abstract string Name { get; }
	public abstract string LongDescription { get; }
	public abstract string HelpTip { get; }
	public abstract string StringId { get; }
	public abstract int Type { get; }
	public abstract bool IsResourceType { get; }
	public abstract int ResourceType { get; }
}
