// Stand-in for the NodeCanvas framework (no NodeCanvas here): Status, Node and Connection, the Blackboard and Graph
// components. Everything a graph needs is a serialized field, so Instantiate clones a graph with its object.
using System.Collections.Generic;
using NodeCanvas.Variables;
using UnityEngine;

namespace NodeCanvas.Framework
{
    public enum Status
    {
        Resting,
        Running,
        Success,
        Failure,
        Error
    }

    /// <summary>A graph node: a hidden component on the graph's object.</summary>
    public abstract class Node : MonoBehaviour
    {
        public List<Connection> outConnections = new List<Connection>();
        [System.NonSerialized] internal Graph graph;
        private Blackboard boundTo;
        private bool awake;

        protected Node() { BBVariable.Bind(this, null); }

        public Status status { get; set; }

        /// <summary>Adds a connection to the child, for building a graph in code.</summary>
        public void Connect(Node child) { outConnections.Add(new Connection { targetNode = child }); }

        public Status Execute(Component agent, Blackboard blackboard)
        {
            if (boundTo != blackboard)
            {
                boundTo = blackboard;
                BBVariable.Bind(this, blackboard);
            }
            status = OnExecute(agent, blackboard);
            return status;
        }

        /// <summary>Rests this node (OnReset) and the connections it ran.</summary>
        public void Reset()
        {
            status = Status.Resting;
            OnReset();
            foreach (Connection connection in outConnections) connection.ResetConnection();
        }

        internal void Awaken(Graph owner)
        {
            graph = owner;
            boundTo = owner.blackboard;
            BBVariable.Bind(this, boundTo);
            if (awake) return;
            awake = true;
            OnAwake();
        }

        protected virtual Status OnExecute(Component agent, Blackboard blackboard) { return OnExecute(); }

        protected virtual Status OnExecute() { return Status.Resting; }

        protected virtual void OnReset() { }

        protected virtual void OnAwake() { }

        public virtual void OnGraphStarted() { }

        protected Status Error(string msg)
        {
            Debug.LogError(name + ": " + msg);
            return Status.Error;
        }
    }

    [System.Serializable]
    public class Connection
    {
        public Node targetNode;

        public Status connectionStatus { get; private set; }

        /// <summary>Runs the target with its graph's agent and blackboard.</summary>
        public Status Execute() { return Execute(targetNode.graph.agent, targetNode.graph.blackboard); }

        public Status Execute(Component agent, Blackboard blackboard)
        {
            connectionStatus = targetNode.Execute(agent, blackboard);
            return connectionStatus;
        }

        /// <summary>Rests the target's branch, unless the connection is resting already.</summary>
        public void ResetConnection()
        {
            if (connectionStatus == Status.Resting) return;
            connectionStatus = Status.Resting;
            targetNode.Reset();
        }
    }

    /// <summary>Named variables; each keeps its value in the field of its kind, so the component clones as Unity would.</summary>
    public class Blackboard : MonoBehaviour
    {
        public List<Variable> variables = new List<Variable>();

        public T GetValue<T>(string name)
        {
            Variable variable = variables.Find(v => v.name == name);
            return variable == null ? default(T) : (T)variable.Read(typeof(T));
        }

        public void SetValue(string name, object value)
        {
            Variable variable = variables.Find(v => v.name == name);
            if (variable == null) variables.Add(variable = new Variable { name = name });
            variable.Write(value);
        }

        [System.Serializable]
        public class Variable
        {
            public string name;
            public float number;
            public string text;
            public Vector3 vector;
            public Object obj;

            internal object Read(System.Type type)
            {
                if (type == typeof(float)) return number;
                if (type == typeof(int)) return (int)number;
                if (type == typeof(bool)) return number != 0f;
                if (type == typeof(string)) return text;
                if (type == typeof(Vector3)) return vector;
                if (type == typeof(Vector2)) return (Vector2)vector;
                return obj == null ? null : obj;
            }

            internal void Write(object value)
            {
                switch (value)
                {
                    case float f: number = f; break;
                    case int i: number = i; break;
                    case bool b: number = b ? 1f : 0f; break;
                    case string s: text = s; break;
                    case Vector3 v: vector = v; break;
                    case Vector2 v: vector = v; break;
                    default: obj = value as Object; text = null; break;
                }
            }
        }
    }

    /// <summary>The component base of BehaviourTree and DialogueTree: a root node, a blackboard, and its object as the agent.</summary>
    [RequireComponent(typeof(Blackboard))]
    public abstract class Graph : MonoBehaviour
    {
        public Node root;
        public Blackboard blackboard;
        internal bool isRunning;

        internal Component agent { get { return transform; } }

        /// <summary>Every node reached from the root gets OnAwake once and OnGraphStarted, then the graph its OnGraphStarted.</summary>
        public void StartGraph()
        {
            if (blackboard == null) blackboard = GetComponent<Blackboard>();
            List<Node> nodes = new List<Node>();
            Stack<Node> todo = new Stack<Node>();
            todo.Push(root);
            while (todo.Count > 0)
            {
                Node node = todo.Pop();
                if (node == null || nodes.Contains(node)) continue;
                nodes.Add(node);
                foreach (Connection connection in node.outConnections) todo.Push(connection.targetNode);
            }
            foreach (Node node in nodes) node.Awaken(this);
            foreach (Node node in nodes) node.OnGraphStarted();
            isRunning = true;
            OnGraphStarted();
        }

        /// <summary>Rests the nodes and calls OnGraphStoped; a graph that is not running is left as it is.</summary>
        public void StopGraph()
        {
            if (!isRunning) return;
            isRunning = false;
            root.Reset();
            OnGraphStoped();
        }

        protected virtual void OnGraphStarted() { }

        protected virtual void OnGraphStoped() { }
    }
}
