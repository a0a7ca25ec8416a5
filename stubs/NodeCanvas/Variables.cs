// Stand-in for NodeCanvas' blackboard variables (no NodeCanvas here): each holds a value of its own or, with a
// dataName, stands for the blackboard's variable of that name. Serializable, so clones keep them.
using System;
using System.Reflection;
using NodeCanvas.Framework;
using UnityEngine;

namespace NodeCanvas.Variables
{
    [Serializable]
    public abstract class BBVariable
    {
        /// <summary>The name of the blackboard variable this one stands for; empty for its own value.</summary>
        public string dataName;
        public bool blackboardOnly;
        [NonSerialized] internal Blackboard blackboard;

        protected bool bound { get { return blackboard != null && !string.IsNullOrEmpty(dataName); } }

        /// <summary>Creates the owner's missing variables and points all of them at the blackboard.</summary>
        internal static void Bind(object owner, Blackboard blackboard)
        {
            for (Type t = owner.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly))
                {
                    if (!typeof(BBVariable).IsAssignableFrom(f.FieldType)) continue;
                    BBVariable variable = (BBVariable)f.GetValue(owner);
                    if (variable == null) f.SetValue(owner, variable = (BBVariable)Activator.CreateInstance(f.FieldType));
                    variable.blackboard = blackboard;
                }
            }
        }
    }

    [Serializable]
    public abstract class BBVariable<T> : BBVariable
    {
        [SerializeField] private T ownValue;

        public T value
        {
            get { return bound ? blackboard.GetValue<T>(dataName) : ownValue; }
            set
            {
                if (bound) blackboard.SetValue(dataName, value);
                else ownValue = value;
            }
        }

        public bool isNull
        {
            get
            {
                object v = value;
                return v == null || (v is UnityEngine.Object o && o == null);
            }
        }

        /// <summary>"$name" when bound by name, else the value.</summary>
        public override string ToString()
        {
            if (!string.IsNullOrEmpty(dataName)) return "$" + dataName;
            return isNull ? "NULL" : value is UnityEngine.Object o ? o.name : value.ToString();
        }
    }

    [Serializable]
    public class BBFloat : BBVariable<float>
    {
        public static implicit operator BBFloat(float v) { return new BBFloat { value = v }; }

        public static implicit operator float(BBFloat variable) { return variable.value; }
    }

    [Serializable]
    public class BBBool : BBVariable<bool>
    {
        public static implicit operator BBBool(bool v) { return new BBBool { value = v }; }

        public static implicit operator bool(BBBool variable) { return variable.value; }
    }

    [Serializable]
    public class BBInt : BBVariable<int>
    {
        public static implicit operator int(BBInt variable) { return variable.value; }
    }

    [Serializable]
    public class BBString : BBVariable<string>
    {
        public static implicit operator string(BBString variable) { return variable.value; }
    }

    [Serializable]
    public class BBVector : BBVariable<Vector3>
    {
        public static implicit operator BBVector(Vector3 v) { return new BBVector { value = v }; }

        public static implicit operator Vector3(BBVector variable) { return variable.value; }
    }

    [Serializable]
    public class BBVector2 : BBVariable<Vector2>
    {
        public static implicit operator BBVector2(Vector2 v) { return new BBVector2 { value = v }; }

        public static implicit operator Vector2(BBVector2 variable) { return variable.value; }
    }

    [Serializable]
    public class BBGameObject : BBVariable<GameObject>
    {
    }

    [Serializable]
    public class BBComponent : BBVariable<Component>
    {
    }
}
