// The recipient of a message being composed.
public class DestinationUser
{
	public DestinationUser(int id, string name)
	{
		Id = id;
		Name = name;
	}

	public DestinationUser(CastleCacheResource castle) : this(castle.OwnerID, castle.OwnerName)
	{
	}

	public int Id { get; private set; }
	public string Name { get; private set; }
}
