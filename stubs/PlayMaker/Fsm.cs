// Stand-in for PlayMaker's Fsm, FsmState and FsmStateAction: a minimal state machine run by its owner (outside library that can't be had here).
using System.Collections.Generic;

namespace HutongGames.PlayMaker
{
	public interface IFsmStateAction
	{
		void OnEnter();
		void OnUpdate();
		void OnExit();
	}

	public abstract class FsmStateAction : IFsmStateAction
	{
		public Fsm Fsm { get; set; }
		public bool Finished { get; private set; }

		public virtual void Reset()
		{
		}

		public virtual void OnEnter()
		{
		}

		public virtual void OnUpdate()
		{
		}

		public virtual void OnExit()
		{
		}

		public virtual void OnGUI()
		{
		}

		public void Finish()
		{
			Finished = true;
			if (Fsm != null)
			{
				Fsm.ActionFinished();
			}
		}

		internal void Prepare(Fsm fsm)
		{
			Fsm = fsm;
			Finished = false;
		}
	}

	public class FsmState
	{
		public FsmState(string name)
		{
			Name = name;
			Actions = new FsmStateAction[0];
			Transitions = new Dictionary<string, string>();
		}

		public string Name { get; private set; }
		public FsmStateAction[] Actions { get; set; }
		public Dictionary<string, string> Transitions { get; private set; }
	}

	public class Fsm
	{
		public const string FinishedEvent = "FINISHED";

		private List<FsmState> m_States = new List<FsmState>();
		private bool m_Entering;

		public bool RestartOnEnable { get; set; }
		public string StartState { get; set; }
		public FsmState ActiveState { get; private set; }
		public List<FsmState> States { get { return m_States; } }

		public FsmState GetState(string stateName)
		{
			return m_States.Find(x => x.Name == stateName);
		}

		public void Start()
		{
			FsmState state = GetState(StartState);
			if (state != null)
			{
				SetState(state);
			}
		}

		public void Stop()
		{
			SetState(null);
		}

		public void Event(FsmEvent fsmEvent)
		{
			if (fsmEvent != null)
			{
				Event(fsmEvent.Name);
			}
		}

		private void Event(string eventName)
		{
			string target;
			// Only the active state's own transitions are looked up, whereas PlayMaker also
			// matches global transitions, which this stub does not have.
			if (ActiveState != null && eventName != null && ActiveState.Transitions.TryGetValue(eventName, out target))
			{
				SetState(GetState(target));
			}
		}

		public void Update()
		{
			FsmState state = ActiveState;
			if (state == null)
			{
				return;
			}
			foreach (FsmStateAction action in state.Actions)
			{
				if (ActiveState != state)
				{
					return;
				}
				if (!action.Finished)
				{
					action.OnUpdate();
				}
			}
		}

		public void OnGUI()
		{
			FsmState state = ActiveState;
			if (state != null)
			{
				foreach (FsmStateAction action in state.Actions)
				{
					if (!action.Finished)
					{
						action.OnGUI();
					}
				}
			}
		}

		internal void ActionFinished()
		{
			FsmState state = ActiveState;
			if (!m_Entering && state != null && System.Array.TrueForAll(state.Actions, x => x.Finished))
			{
				Event(FinishedEvent);
			}
		}

		private void SetState(FsmState state)
		{
			if (ActiveState != null)
			{
				foreach (FsmStateAction action in ActiveState.Actions)
				{
					action.OnExit();
				}
			}
			ActiveState = state;
			if (state == null)
			{
				return;
			}
			foreach (FsmStateAction action in state.Actions)
			{
				action.Prepare(this);
			}
			m_Entering = true;
			foreach (FsmStateAction action in state.Actions)
			{
				if (ActiveState != state)
				{
					return;
				}
				action.OnEnter();
			}
			m_Entering = false;
			ActionFinished();
		}
	}
}
