// The scene's facts for the Train tutorial: its panel and the PlayMaker graph on it (the states that graph would hold).
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using UnityEngine;

public static partial class SceneSetUp
{
    static void Tutorial(GameManager gm)
    {
        // The Train panel (named as UIOnboarding reads it) and the Research panel start off; the graph sits on the Train
        // panel, which shows a pointer a step until its step hides it.
        UIOnboardingHolder holder = gm.uiScripts.uiOnboardingHolder;
        GameObject train = holder.train.gameObject;
        train.name = "Train";
        train.SetActive(false);
        holder.research.gameObject.SetActive(false);
        On(ref holder.train.fsm, train);
        GameObject troopStep = Child(train, "troopStep"), trainingStep = Child(train, "trainingStep");
        // Open the barracks; tap the first troop (the tap moves on); follow the training bar to its end; log and complete.
        Fsm fsm = holder.train.fsm.Fsm;
        FsmEvent pressed = new FsmEvent("TROOP PRESSED");
        State(fsm, "Open Barracks", Fsm.FinishedEvent, "Tap Troop", new OpenOnboardingBuilding { onboardingTrain = train.GetComponent<UIPanel>(), onboardingResearch = holder.research.GetComponent<UIPanel>() });
        State(fsm, "Tap Troop", pressed.Name, "Wait Training", new GetTroopButton { troopListing = gm.uiScripts.uiBarracks.grid, deactivateStateOnPress = new FsmGameObject { Value = troopStep }, buttonPressed = pressed });
        State(fsm, "Wait Training", Fsm.FinishedEvent, "Completed", new OnboardingCheckQueueFinished { type = QueueType.TRAIN_TROOPS, progressBarContainer = new FsmGameObject { Value = gm.uiComponents.queueDisplay }, StepToDeactivate = new FsmGameObject { Value = trainingStep }, sendTimer = false });
        State(fsm, "Completed", null, null, new GA_Tutorial { stepNumber = 3, stepName = "Train Completed" }, new OnboardingCompleted());
        fsm.StartState = "Open Barracks";
    }

    static void State(Fsm fsm, string name, string transition, string next, params FsmStateAction[] actions)
    {
        FsmState state = new FsmState(name);
        state.Actions = actions;
        if (transition != null)
            state.Transitions[transition] = next;
        fsm.States.Add(state);
    }
}
