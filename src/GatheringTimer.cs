/*
 * Queue timer for a gathering: besides the QueueTimer fields it keeps the gathering id as an
 * unsigned 64-bit number and reports type "gathering".
 */
using SimpleJson;

// Gathering node (see PlayerGatheringCacheResource): "gatheringId" plus the QueueTimer keys.
public class GatheringTimer : QueueTimer
{
	public GatheringTimer(JSONNode gathering) : base(gathering)
	{
		GahteringId = ConvertJson.To_UInt64(gathering.GetValue("gatheringId"));
	}

	public ulong GahteringId { get; private set; }

	public override string Description
	{
		get { return I2.Loc.ScriptLocalization.Gathering; }
	}

	public override string GetStringType()
	{
		return "gathering";
	}
}
