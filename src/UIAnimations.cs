/*
 * Serializable set of sprite and animator controller pairs for marches, scouts and monsters. The
 * pairs are assigned in the Unity inspector, grouped there under the Marches and Monsters headers.
 */
using System;
using UnityEngine;

[Serializable]
public class UIAnimations
{
	[Header("Marches")]
    public Sprite gatherMarchSpriteRenderer;
    public RuntimeAnimatorController gatherMarchAnimator;

    public Sprite armyMarchSpriteRenderer;
    public RuntimeAnimatorController armyMarchAnimator;

    public Sprite rallyMarchSpriteRenderer;
    public RuntimeAnimatorController rallyMarchAnimator;

    public Sprite scoutSpriteRenderer;
    public RuntimeAnimatorController scoutAnimator;

	[Header("Monsters")]
    public Sprite ogreSpriteRenderer;
    public RuntimeAnimatorController ogreAnimator;

    public Sprite wraithSpriteRenderer;
    public RuntimeAnimatorController wraithAnimator;

    public Sprite dragonSpriteRenderer;
    public RuntimeAnimatorController dragonAnimator;
}
