// What a scout report was about; the names are the server's "targetType" values.
public enum ReportTargetType
{
	Player,
	Gathering,
	Wonder
}
