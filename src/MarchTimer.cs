/*
 * Queue timer for a march. The base class reads the countdown keys, then the march id and type
 * come from the same node; it reports its type as "march".
 */
using SimpleJson;

// March node (see PlayerMarchCacheResource): "id", "type" plus the QueueTimer keys.
public class MarchTimer : QueueTimer
{
	public MarchTimer(JSONNode march) : base(march)
	{
		MarchID = ConvertJson.To_UInt64(march.GetValue("id"));
		MarchType = (March.Type)ConvertJson.ToInt32(march.GetValue("type"));
	}

	public ulong MarchID { get; private set; }

	public March.Type MarchType { get; private set; }

	public override string Description
	{
		get { return I2.Loc.ScriptLocalization.Marching; }
	}

	public override string GetStringType()
	{
		return "march";
	}
}
