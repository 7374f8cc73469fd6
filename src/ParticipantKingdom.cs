// One of the two kingdoms of a finished kingdom-versus-kingdom event, with its points.
public class ParticipantKingdom
{
	public int k;
	public long points;
}
