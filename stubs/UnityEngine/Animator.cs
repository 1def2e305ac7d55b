// A plain stand-in for Unity's Animator: bool and trigger parameters, and states built in code (Unity keeps them in an asset).
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;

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
    private readonly Dictionary<string, bool> parameters_ = new Dictionary<string, bool>();
    private readonly HashSet<string> triggers_ = new HashSet<string>();
    private AnimatorState state_ = new AnimatorState();

    // The controller's first state, entered on the next step.
    public AnimatorState entryState { set => state_ = new AnimatorState { next = value }; }
    private float state_time_;

    public void SetBool(string name, bool value) => parameters_[name] = value;

    public bool GetBool(string name) => parameters_.GetValueOrDefault(name);

    public void SetTrigger(string name)
    {
        triggers_.Add(name);
        parameters_[name] = true;
    }

    public void ResetTrigger(string name) => parameters_[name] = false;

    // A set parameter (a trigger is used up) or the end of the clip changes the state; else the state updates.
    internal void Step()
    {
        string set = state_.transitions.Keys.FirstOrDefault(GetBool);
        AnimatorState next = set != null ? state_.transitions[set] : state_time_ >= state_.length ? state_.next : null;
        if (next == null)
        {
            state_.behaviours.ToList().ForEach(b => b.OnStateUpdate(this, new AnimatorStateInfo(), 0));
            state_time_ += Time.deltaTime;
            return;
        }
        if (set != null && triggers_.Contains(set))
        {
            parameters_[set] = false;
        }
        state_.behaviours.ToList().ForEach(b => b.OnStateExit(this, new AnimatorStateInfo(), 0));
        state_ = next;
        state_time_ = 0;
        next.behaviours.ToList().ForEach(b => b.OnStateEnter(this, new AnimatorStateInfo(), 0));
        if (next.clipEvent != null)
        {
            Host.Send(gameObject, next.clipEvent);
        }
    }
}
