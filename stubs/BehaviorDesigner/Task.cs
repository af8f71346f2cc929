// Stand-in for Behavior Designer's runtime (BehaviorDesigner.Runtime.Tasks): the task base classes,
// the task status and the editor attributes that the game's tasks carry.
// No tree graph runs here, so no task is given its owner object or run.
using System;
using UnityEngine;

namespace BehaviorDesigner.Runtime.Tasks
{
    public enum TaskStatus
    {
        Success,
        Running
    }

    public abstract class Task
    {
        public GameObject gameObject { get; private set; }
        public Transform transform { get; private set; }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }

        public virtual void OnStart() { }
        public virtual TaskStatus OnUpdate() { return TaskStatus.Success; }
        public virtual void OnPause(bool paused) { }
        public virtual void OnReset() { }
    }

    public abstract class Action : Task
    {
    }

    [AttributeUsage(AttributeTargets.Class, Inherited = true)]
    public class TaskCategoryAttribute : Attribute
    {
        public TaskCategoryAttribute(string category) { }
    }

    [AttributeUsage(AttributeTargets.Class, Inherited = true)]
    public class TaskDescriptionAttribute : Attribute
    {
        public TaskDescriptionAttribute(string description) { }
    }

    [AttributeUsage(AttributeTargets.Class, Inherited = true)]
    public class TaskIconAttribute : Attribute
    {
        public TaskIconAttribute(string iconPath) { }
    }

    // The tasks sit in this namespace (or use it inside their namespace), so this one is found
    // before any UnityEngine one.
    [AttributeUsage(AttributeTargets.Class, Inherited = true)]
    public class HelpURLAttribute : Attribute
    {
        public HelpURLAttribute(string url) { }
    }
}
