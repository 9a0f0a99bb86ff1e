// Stand-in for PlayMaker (HutongGames.PlayMaker), the Unity state machine host that creates the
// actions, holds the FSM's variables and calls OnEnter. Only what the project's actions use.
using System;
using UnityEngine;

namespace HutongGames.PlayMaker
{
    public class Fsm
    {
        public GameObject Owner;

        /// <summary>The event that an action fired last, null until one fires.</summary>
        public FsmEvent LastEvent;

        /// <summary>
        /// Only records the event. In PlayMaker, Fsm.Event sends it to the state machine, which may
        /// take a transition out of the current state.
        /// </summary>
        public void Event(FsmEvent fsmEvent)
        {
            LastEvent = fsmEvent;
        }

        /// <summary>
        /// A null FsmOwnerDefault, or one with no GameObject, gives Owner here. PlayMaker instead
        /// chooses by the FsmOwnerDefault's owner option.
        /// </summary>
        public GameObject GetOwnerDefaultTarget(FsmOwnerDefault ownerDefault)
        {
            return ownerDefault?.GameObject ?? Owner;
        }
    }

    public abstract class FsmStateAction
    {
        public Fsm Fsm;

        public bool Finished { get; private set; }

        /// <summary>
        /// Only sets the flag. In PlayMaker, finishing also lets the state fire its FINISHED event
        /// once all its actions have finished.
        /// </summary>
        public void Finish()
        {
            Finished = true;
        }

        public virtual void Reset()
        {
        }

        public virtual void OnEnter()
        {
        }
    }

    public class NamedVariable
    {
        public string Name;
    }

    public class FsmString : NamedVariable
    {
        public string Value = "";
        public static implicit operator FsmString(string value) => new FsmString { Value = value };
    }

    public class FsmInt : NamedVariable
    {
        public int Value;
        public static implicit operator FsmInt(int value) => new FsmInt { Value = value };
    }

    public class FsmFloat : NamedVariable
    {
        public float Value;
        public static implicit operator FsmFloat(float value) => new FsmFloat { Value = value };
    }

    public class FsmBool : NamedVariable
    {
        public bool Value;
        public static implicit operator FsmBool(bool value) => new FsmBool { Value = value };
    }

    public class FsmObject : NamedVariable
    {
        public UnityEngine.Object Value;
    }

    public class FsmEnum : NamedVariable
    {
        public Enum Value;
        public static implicit operator FsmEnum(Enum value) => new FsmEnum { Value = value };
    }

    public class FsmArray : NamedVariable
    {
        /// <summary>Holds the very array it is given, so "Values as X[]" works on an X[].</summary>
        public object[] Values = new object[0];

        public int Length => Values.Length;

        public string[] stringValues
        {
            get => Values as string[];
            set => Values = value;
        }
    }

    public class FsmEvent
    {
        public string Name;

        public FsmEvent(string name)
        {
            Name = name;
        }
    }

    public class FsmOwnerDefault
    {
        public GameObject GameObject;
    }

    public enum VariableType
    {
        Unknown = -1, Float, Int, Bool, GameObject, String, Vector2, Vector3, Color, Rect, Material, Texture, Quaternion, Object, Array, Enum
    }

    public enum UIHint
    {
        None, Variable, FsmObject, Nonsealed
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class ActionCategoryAttribute : Attribute
    {
        public ActionCategoryAttribute(string category) { }
    }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public class TooltipAttribute : Attribute
    {
        public TooltipAttribute(string text) { }
    }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class ActionSectionAttribute : Attribute
    {
        public ActionSectionAttribute(string section) { }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class RequiredFieldAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class UIHintAttribute : Attribute
    {
        public UIHintAttribute(UIHint hint) { }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class ObjectTypeAttribute : Attribute
    {
        public readonly Type ObjectType;

        public ObjectTypeAttribute(Type objectType)
        {
            ObjectType = objectType;
        }
    }

    /// <summary>The element type of an FsmArray: an object type, or a variable type.</summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class ArrayEditorAttribute : Attribute
    {
        public readonly Type ObjectType;
        public readonly VariableType VariableType;

        public ArrayEditorAttribute(Type objectType, string elementName = "", int fixedSize = 0, int minSize = 0, int maxSize = 65536)
        {
            ObjectType = objectType;
            VariableType = VariableType.Object;
        }

        public ArrayEditorAttribute(VariableType variableType, string elementName = "", int fixedSize = 0, int minSize = 0, int maxSize = 65536)
        {
            VariableType = variableType;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class CheckForComponentAttribute : Attribute
    {
        public CheckForComponentAttribute(Type type) { }
    }
}

namespace HutongGames.PlayMaker.Actions
{
    /// <summary>An action that works on a component of the FSM owner's GameObject.</summary>
    public abstract class ComponentAction<T> : FsmStateAction where T : Component
    {
    }
}
