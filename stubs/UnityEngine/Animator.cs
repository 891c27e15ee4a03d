// Part of the stand-in of the Unity engine: Animator states that drive their StateMachineBehaviours.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct AnimatorStateInfo
	{
		internal AnimatorStateInfo(float length, float normalizedTime)
		{
			this.length = length;
			this.normalizedTime = normalizedTime;
		}

		public float length { get; }

		public float normalizedTime { get; }
	}

	public class StateMachineBehaviour : ScriptableObject
	{
		public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
		{
		}

		public virtual void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
		{
		}

		public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
		{
		}
	}

	/// <summary>
	/// Any state name plays (no controller asset). Play takes effect at the next animator step of a frame, where the
	/// state's behaviours get OnStateEnter then OnStateUpdate; later frames advance normalizedTime by deltaTime/length
	/// (every state lasts StateLength) and call OnStateUpdate; switching calls OnStateExit of the old state. Only active,
	/// enabled animators advance. Host API: AddBehaviour.
	/// </summary>
	public sealed class Animator : Behaviour
	{
		sealed class Binding
		{
			internal StateMachineBehaviour behaviour;
			internal string[] states;
		}

		List<Binding> bindings = new List<Binding>();
		string state, pending;
		float time, pendingTime;
		bool hasPending;

		/// <summary>Host API: attaches a behaviour to the named states, or to every state when none is named.</summary>
		public void AddBehaviour(StateMachineBehaviour behaviour, params string[] states)
		{
			bindings.Add(new Binding { behaviour = behaviour, states = states == null || states.Length == 0 ? null : states });
		}

		public void Play(string stateName, int layer, float normalizedTime)
		{
			pending = stateName;
			pendingTime = normalizedTime;
			hasPending = true;
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
		{
			return new AnimatorStateInfo(StateLength, time);
		}

		/// <summary>Seconds a state lasts (there are no clips).</summary>
		const float StateLength = 1f;

		IEnumerable<StateMachineBehaviour> Behaviours(string s)
		{
			foreach (Binding b in bindings.ToArray())
				if (b.states == null || Array.IndexOf(b.states, s) >= 0)
					yield return b.behaviour;
		}

		internal void Step(float deltaTime)
		{
			if (hasPending)
			{
				hasPending = false;
				if (state != null)
					foreach (StateMachineBehaviour b in Behaviours(state))
						EngineHost.Guard(() => b.OnStateExit(this, GetCurrentAnimatorStateInfo(0), 0));
				state = pending;
				time = pendingTime;
				foreach (StateMachineBehaviour b in Behaviours(state))
					EngineHost.Guard(() => b.OnStateEnter(this, GetCurrentAnimatorStateInfo(0), 0));
			}
			else if (state != null)
			{
				time += deltaTime / StateLength;
			}
			else
			{
				return;
			}
			foreach (StateMachineBehaviour b in Behaviours(state))
				EngineHost.Guard(() => b.OnStateUpdate(this, GetCurrentAnimatorStateInfo(0), 0));
		}

		/// <summary>Instantiate: the clone gets its own behaviour instances and starts with no state.</summary>
		internal void CloneFrom(Animator src)
		{
			Dictionary<StateMachineBehaviour, StateMachineBehaviour> copies = new Dictionary<StateMachineBehaviour, StateMachineBehaviour>();
			bindings = new List<Binding>();
			foreach (Binding b in src.bindings)
			{
				if (!copies.TryGetValue(b.behaviour, out StateMachineBehaviour copy))
					copies[b.behaviour] = copy = (StateMachineBehaviour)Activator.CreateInstance(b.behaviour.GetType(), true);
				bindings.Add(new Binding { behaviour = copy, states = b.states });
			}
			state = pending = null;
			hasPending = false;
			time = 0;
		}
	}
}
