// Stand-in for NodeCanvas' tasks (no NodeCanvas here): Task, ActionTask and ConditionTask are hidden components on
// the graph's object, run by the BTAction and BTCondition leaves.
using System;
using System.Linq;
using System.Reflection;
using NodeCanvas.Framework;
using NodeCanvas.Variables;
using UnityEngine;

namespace NodeCanvas
{
    public abstract class Task : MonoBehaviour
    {
        private bool initialized;
        private string initError;
        private Blackboard boundTo;

        /// <summary>When set, the object the agent is looked up on in place of the owner.</summary>
        public BBGameObject overrideAgent;

        protected Task() { BBVariable.Bind(this, null); }

        /// <summary>The agent object's component of the AgentType, else its Transform.</summary>
        protected Component agent { get; private set; }

        protected string agentInfo { get { return agent != null ? agent.name : overrideAgent.isNull ? "Self" : overrideAgent.ToString(); } }

        protected virtual string info { get { return GetType().Name; } }

        /// <summary>Runs once, with the agent set; a returned string is an error and the task then fails.</summary>
        protected virtual string OnInit() { return null; }

        /// <summary>Runs once, with the agent set, before OnInit.</summary>
        protected virtual void OnAwake() { }

        /// <summary>Binds the variables to the blackboard; the first time also wakes the task. False after an init error.</summary>
        internal bool Prepare(Component owner, Blackboard blackboard)
        {
            if (boundTo != blackboard)
            {
                boundTo = blackboard;
                BBVariable.Bind(this, blackboard);
            }
            if (!initialized)
            {
                initialized = true;
                GameObject target = overrideAgent.isNull ? owner.gameObject : overrideAgent.value;
                Type type = GetType().GetCustomAttribute<AgentTypeAttribute>(true)?.type;
                agent = type == null ? target.transform : target.GetComponents<Component>().FirstOrDefault(type.IsInstanceOfType);
                OnAwake();
                initError = agent == null ? "the agent has no " + type.Name : OnInit();
                if (initError != null) Debug.LogError(GetType().Name + ": " + initError);
            }
            return initError == null;
        }

        [AttributeUsage(AttributeTargets.Class)]
        protected class AgentTypeAttribute : Attribute
        {
            public readonly Type type;

            public AgentTypeAttribute(Type type) { this.type = type; }
        }
    }

    public abstract class ActionTask : Task
    {
        private Status state;
        private float elapsed;

        /// <summary>Seconds since OnExecute, counted by the frames the action ran.</summary>
        protected float elapsedTime { get { return elapsed; } }

        public bool isRunning { get { return state == Status.Running; } }

        protected virtual void OnExecute() { }

        protected virtual void OnUpdate() { }

        protected virtual void OnStop() { }

        /// <summary>Ends the running action and calls OnStop; does nothing when it is not running.</summary>
        public void EndAction(bool success)
        {
            if (state != Status.Running) return;
            state = success ? Status.Success : Status.Failure;
            OnStop();
        }

        /// <summary>The first run calls OnExecute, later runs OnUpdate while running; an ended action keeps its result until reset.</summary>
        internal Status Execute(Component owner, Blackboard blackboard)
        {
            if (!Prepare(owner, blackboard)) return Status.Failure;
            if (state == Status.Resting)
            {
                state = Status.Running;
                elapsed = 0f;
                OnExecute();
            }
            else if (state == Status.Running)
            {
                elapsed += Time.deltaTime;
                OnUpdate();
            }
            return state;
        }

        /// <summary>A running action is stopped first.</summary>
        internal void ResetAction()
        {
            if (state == Status.Running) OnStop();
            state = Status.Resting;
        }
    }

    public abstract class ConditionTask : Task
    {
        private int yieldFrame = -2;
        private bool yieldValue;

        protected abstract bool OnCheck();

        /// <summary>The value answers the next check made this frame or the next, in place of OnCheck.</summary>
        protected void YieldReturn(bool value)
        {
            yieldValue = value;
            yieldFrame = Time.frameCount;
        }

        internal bool Check(Component owner, Blackboard blackboard)
        {
            if (!Prepare(owner, blackboard)) return false;
            if (Time.frameCount > yieldFrame + 1) return OnCheck();
            yieldFrame = -2;
            return yieldValue;
        }
    }
}
