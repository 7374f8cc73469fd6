using SimpleJson;

// Rally member node: {"id" (player id), "troops" (troops sent)}.
public class RallyMember
{
	public RallyMember(JSONNode member)
	{
		ID = ConvertJson.ToUInt32(member.GetValue("id"));
		Troops = ConvertJson.ToInt64(member.GetValue("troops"));
	}

	public uint ID { get; private set; }

	public long Troops { get; private set; }

	public bool IsRemoved { get; set; }
}
