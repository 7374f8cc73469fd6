using SimpleJson;

// Rally member node: {"id" (player id), "name", "troops" (troops sent)}.
public class RallyMember
{
	public RallyMember(JSONNode member)
	{
		ID = ConvertJson.ToUInt32(member.GetValue("id"));
		Name = ConvertJson.ToString(member.GetValue("name"));
		Troops = ConvertJson.ToInt64(member.GetValue("troops"));
	}

	public uint ID { get; private set; }

	public string Name { get; private set; }

	public long Troops { get; private set; }

	public bool IsRemoved { get; set; }
}
