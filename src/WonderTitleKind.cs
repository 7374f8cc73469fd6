// The titles a wonder's king hands out, by the ids the server sends: 1-9 are honours, 10-17 punishments.
public enum WonderTitleKind
{
	King = 1,
	Queen,
	Hand,
	Architect,
	Philosopher,
	Palladin,
	Gladiator,
	Marksman,
	Squire,
	Beggar,
	Buffoon,
	Convict,
	DonkeyHerder,
	Fool,
	Madman,
	StableBoy,
	WhippingBoy,
	NotAssigned = 99
}
