// Stand-in for the PlayMaker state machine plug-in: not PlayMaker, a small working replacement
// with named states, their actions and event transitions, and named bool variables.
using System;
using System.Collections.Generic;
using UnityEngine;
using HutongGames.PlayMaker;

public class PlayMakerFSM : MonoBehaviour
{
    public Fsm Fsm { get; }
    public FsmVariables FsmVariables => Fsm.Variables;

    public PlayMakerFSM() => Fsm = new Fsm(this);

    public void SendEvent(string eventName) => Fsm.Event(eventName);

    void Start()
    {
        if (Fsm.States.Count > 0)
        {
            Fsm.Enter(Fsm.States[0]);
        }
    }

    void Update() => Fsm.Update();
}

namespace HutongGames.PlayMaker
{
    public class Fsm
    {
        readonly PlayMakerFSM owner;
        public readonly List<FsmState> States = new List<FsmState>();
        public FsmState ActiveState { get; private set; }
        public FsmVariables Variables { get; } = new FsmVariables();

        internal Fsm(PlayMakerFSM owner) => this.owner = owner;

        // As the editor does, an action put into a state is bound to this FSM and Reset.
        public FsmState AddState(string name, params FsmStateAction[] actions)
        {
            var state = new FsmState { Name = name };
            foreach (var action in actions)
            {
                action.Fsm = this;
                action.Reset();
                state.Actions.Add(action);
            }
            States.Add(state);
            return state;
        }

        public GameObject GetOwnerDefaultTarget(FsmOwnerDefault ownerDefault) => ownerDefault?.GameObject ?? owner.gameObject;

        internal void Enter(FsmState state)
        {
            ActiveState = state;
            state.Actions.ForEach(action => action.Finished = false);
            state.Actions.ForEach(action => action.OnEnter());
        }

        internal void Event(string eventName)
        {
            if (ActiveState != null && ActiveState.Transitions.TryGetValue(eventName, out var target))
            {
                Enter(States.Find(state => state.Name == target));
            }
        }

        internal void Update() => ActiveState?.Actions.FindAll(action => !action.Finished).ForEach(action => action.OnUpdate());
    }

    public class FsmState
    {
        public string Name;
        public readonly List<FsmStateAction> Actions = new List<FsmStateAction>();
        public readonly Dictionary<string, string> Transitions = new Dictionary<string, string>();
    }

    public class FsmVariables
    {
        readonly Dictionary<string, FsmBool> bools = new Dictionary<string, FsmBool>();

        public FsmBool GetFsmBool(string name)
        {
            if (!bools.TryGetValue(name, out var variable))
            {
                bools[name] = variable = new FsmBool();
            }
            return variable;
        }
    }

    public abstract class FsmStateAction
    {
        public Fsm Fsm { get; internal set; }
        public bool Finished { get; internal set; }

        public virtual void Reset()
        {
        }

        public virtual void OnEnter()
        {
        }

        public virtual void OnUpdate()
        {
        }

        public void Finish() => Finished = true;
    }

    public class FsmBool
    {
        public bool Value;
    }

    public class FsmVector3
    {
        public Vector3 Value;
        public bool UseVariable;
    }

    // Names the object an action works on; none names the FSM's own object.
    public class FsmOwnerDefault
    {
        public GameObject GameObject;
    }

    public enum UIHint
    {
        FsmVector3
    }

    public class ActionCategoryAttribute : Attribute
    {
        public ActionCategoryAttribute(string category)
        {
        }
    }

    public class RequiredFieldAttribute : Attribute
    {
    }

    public class CheckForComponentAttribute : Attribute
    {
        public CheckForComponentAttribute(Type type)
        {
        }
    }

    public class UIHintAttribute : Attribute
    {
        public UIHintAttribute(UIHint hint)
        {
        }
    }

    public class TooltipAttribute : Attribute
    {
        public TooltipAttribute(string text)
        {
        }
    }
}
