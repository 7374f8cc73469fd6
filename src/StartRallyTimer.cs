using System;

// Counts down to the rally's start (Rally.StartTime); its total is the rally's minutes.
public class StartRallyTimer : QueueTimer
{
	public StartRallyTimer(Rally rally)
	{
		ActiveRally = rally;
		RealTime = rally.Minutes * 60;
		TimeLeft = (int)Math.Ceiling((rally.StartTime - (DateTime.UtcNow + Game.Instance.TimeOffset)).TotalSeconds);
	}

	public Rally ActiveRally { get; private set; }

	public override string Description
	{
		get { return I2.Loc.ScriptLocalization.RallyStartsProgressBar; }
	}

	public override string GetStringType()
	{
		return "rally";
	}
}
