// The city's queues an onboarding step can wait on.
public enum QueueType
{
	UPGRADE_BUILDING,
	RESEARCH,
	TRAIN_TROOPS,
	HEAL_TROOPS
}
