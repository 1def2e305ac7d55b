// A plain stand-in for Unity's Animator: bool and trigger parameters, and states built in code (Unity keeps them in an asset).
using System.Collections.Generic;

namespace UnityEngine
{
    public struct AnimatorStateInfo { }

    public class StateMachineBehaviour : Object
    {
        public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
    }

    // A state: its behaviours, a clip event (a method sent to the object's components as the state plays),
    // the state it goes back to after the clip's length, and the states that a set parameter leads to.
    public class AnimatorState
    {
        public string name;
        public StateMachineBehaviour[] behaviours = new StateMachineBehaviour[0];
        public string clipEvent;
        public float length;
        public AnimatorState next;
        public Dictionary<string, AnimatorState> transitions = new Dictionary<string, AnimatorState>();
    }

    public class Animator : Behaviour
    {
        public AnimatorState entryState;
        private readonly Dictionary<string, bool> parameters_ = new Dictionary<string, bool>();
        private readonly HashSet<string> triggers_ = new HashSet<string>();
        private AnimatorState state_;
        private float state_time_;

        public void SetBool(string name, bool value) => parameters_[name] = value;

        public bool GetBool(string name) => parameters_.TryGetValue(name, out bool value) && value;

        public void SetTrigger(string name)
        {
            triggers_.Add(name);
            parameters_[name] = true;
        }

        public void ResetTrigger(string name) => parameters_[name] = false;

        internal void Step()
        {
            if (entryState == null)
            {
                return;
            }
            if (state_ == null)
            {
                Enter(entryState);
                return;
            }
            foreach (KeyValuePair<string, AnimatorState> transition in state_.transitions)
            {
                if (GetBool(transition.Key))
                {
                    if (triggers_.Contains(transition.Key))
                    {
                        parameters_[transition.Key] = false;
                    }
                    Enter(transition.Value);
                    return;
                }
            }
            if (state_.next != null && state_time_ >= state_.length)
            {
                Enter(state_.next);
                return;
            }
            foreach (StateMachineBehaviour behaviour in state_.behaviours)
            {
                behaviour.OnStateUpdate(this, new AnimatorStateInfo(), 0);
            }
            state_time_ += Time.deltaTime;
        }

        private void Enter(AnimatorState state)
        {
            foreach (StateMachineBehaviour behaviour in state_?.behaviours ?? new StateMachineBehaviour[0])
            {
                behaviour.OnStateExit(this, new AnimatorStateInfo(), 0);
            }
            state_ = state;
            state_time_ = 0;
            foreach (StateMachineBehaviour behaviour in state.behaviours)
            {
                behaviour.OnStateEnter(this, new AnimatorStateInfo(), 0);
            }
            if (state.clipEvent != null)
            {
                Host.Send(gameObject, state.clipEvent);
            }
        }
    }
}
