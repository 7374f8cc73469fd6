/*
 * Holds the tutorial panels and picks the current new-player tutorial from
 * UIOnboarding.OnboardingType: 2 gives newPlayerA, any other value gives newPlayerB.
 */
using UnityEngine;

public class UIOnboardingHolder : MonoBehaviour
{
	public UIOnboarding curentOnboarding;
	public UIOnboarding newPlayerA;
	public UIOnboarding newPlayerB;
	public UIOnboarding train;
	public UIOnboarding research;
	
	public void SetCurrentOnboarding()
	{
		if(UIOnboarding.OnboardingType == 2)
		{
			curentOnboarding = newPlayerA;
		}
		else
		{
			curentOnboarding = newPlayerB;
		}
	}
}
