public static class SkipOnboarding
{
	// The last onboarding step reached.
	public static int stepNumber;
}
