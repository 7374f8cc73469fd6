/*
 * A queue timer for troop training, built from the server's timer JSON, labelled with the training
 * progress text and typed "train".
 */
using SimpleJson;

public class TrainTroopsTimer : QueueTimer
{
	public TrainTroopsTimer(JSONNode timerObject) : base(timerObject)
	{
	}

	public override string Description
	{
		get { return I2.Loc.ScriptLocalization.TrainingProgressBar; }
	}

	public override string GetStringType()
	{
		return "train";
	}
}
