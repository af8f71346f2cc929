// Stand-in for Behavior Designer's runtime (BehaviorDesigner.Runtime.Tasks): the task base classes,
// the task status and the editor attributes that the game's tasks carry.
// No tree graph runs here; whoever runs a task binds it to its owner object with Bind (stand-in
// only), then calls OnStart, OnUpdate ... OnEnd itself.
using System;
using UnityEngine;

namespace BehaviorDesigner.Runtime.Tasks
{
    public enum TaskStatus
    {
        Inactive,
        Failure,
        Success,
        Running
    }

    public abstract class Task
    {
        public GameObject gameObject { get; private set; }
        public Transform transform { get; private set; }

        /// <summary>Stand-in only: gives the task its owner object and calls OnAwake, as a tree does once.</summary>
        public void Bind(GameObject owner)
        {
            gameObject = owner;
            transform = owner != null ? owner.transform : null;
            OnAwake();
        }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }

        public virtual void OnAwake() { }
        public virtual void OnStart() { }
        public virtual TaskStatus OnUpdate() { return TaskStatus.Success; }
        public virtual void OnEnd() { }
        public virtual void OnPause(bool paused) { }
        public virtual void OnReset() { }
    }

    public abstract class Action : Task
    {
    }

    [AttributeUsage(AttributeTargets.Class, Inherited = true)]
    public class TaskCategoryAttribute : Attribute
    {
        public readonly string Category;
        public TaskCategoryAttribute(string category) { Category = category; }
    }

    [AttributeUsage(AttributeTargets.Class, Inherited = true)]
    public class TaskDescriptionAttribute : Attribute
    {
        public readonly string Description;
        public TaskDescriptionAttribute(string description) { Description = description; }
    }

    [AttributeUsage(AttributeTargets.Class, Inherited = true)]
    public class TaskIconAttribute : Attribute
    {
        public readonly string IconPath;
        public TaskIconAttribute(string iconPath) { IconPath = iconPath; }
    }

    // The tasks sit in this namespace (or use it inside their namespace), so this one is found
    // before UnityEngine's whichever the UnityEngine stand-in offers.
    [AttributeUsage(AttributeTargets.Class, Inherited = true)]
    public class HelpURLAttribute : Attribute
    {
        public readonly string URL;
        public HelpURLAttribute(string url) { URL = url; }
    }
}
