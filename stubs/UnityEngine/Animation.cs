// Stand-in for UnityEngine (Unity's engine API): Animator, ParticleSystem, audio – they hold their values.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class RuntimeAnimatorController : Object { }
    public class AnimationClip : Object { public float length; public float frameRate = 60f; }

    /// <summary>Holds the parameters set on it. The state is the name last given to Play(); its
    /// normalizedTime counts from 0 at Play() and passes 1 one second later (every clip is taken to
    /// last one second: there are no clips here). No transitions, no animation events.</summary>
    public class Animator : Behaviour
    {
        Dictionary<string, object> parameters = new Dictionary<string, object>();
        HashSet<string> triggers = new HashSet<string>();
        string stateName = "";
        double stateStart;
        public float speed = 1f;
        public RuntimeAnimatorController runtimeAnimatorController;
        public bool applyRootMotion;
        public AnimatorCullingMode cullingMode;

        public void SetTrigger(string name) { triggers.Add(name); }
        public void ResetTrigger(string name) { triggers.Remove(name); }
        public void SetBool(string name, bool value) { parameters[name] = value; }
        public bool GetBool(string name) { return parameters.TryGetValue(name, out object v) && v is bool b && b; }
        public void SetFloat(string name, float value) { parameters[name] = value; }
        public float GetFloat(string name) { return parameters.TryGetValue(name, out object v) && v is float f ? f : 0f; }
        public void SetInteger(string name, int value) { parameters[name] = value; }
        public int GetInteger(string name) { return parameters.TryGetValue(name, out object v) && v is int i ? i : 0; }

        public void Play(string stateName) { Play(stateName, -1, 0f); }
        public void Play(string stateName, int layer) { Play(stateName, layer, 0f); }
        public void Play(string stateName, int layer, float normalizedTime)
        {
            this.stateName = stateName;
            stateStart = Time.timeAsDouble - normalizedTime;
        }
        public void CrossFade(string stateName, float transitionDuration) { Play(stateName); }
        public void CrossFade(string stateName, float transitionDuration, int layer) { Play(stateName, layer); }

        internal override void AfterClone()
        {
            parameters = new Dictionary<string, object>(parameters);
            triggers = new HashSet<string>(triggers);
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            return new AnimatorStateInfo(stateName, (float)((Time.timeAsDouble - stateStart) * speed));
        }
        public AnimatorStateInfo GetNextAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo("", 0f); }
        public bool IsInTransition(int layerIndex) { return false; }
        public void Rebind() { parameters.Clear(); triggers.Clear(); stateName = ""; }
        public void Update(float deltaTime) { }
    }
    public enum AnimatorCullingMode { AlwaysAnimate = 0, CullUpdateTransforms = 1, CullCompletely = 2 }

    public struct AnimatorStateInfo
    {
        readonly string name;
        readonly float time;
        internal AnimatorStateInfo(string name, float time) { this.name = name ?? ""; this.time = time; }
        public bool IsName(string n) { return n == name || (name.Length > 0 && n.EndsWith("." + name)); }
        public bool IsTag(string tag) { return false; }
        public float normalizedTime { get { return time; } }
        public float length { get { return 1f; } }
        public int shortNameHash { get { return name.GetHashCode(); } }
        public int fullPathHash { get { return ("Base Layer." + name).GetHashCode(); } }
        public bool loop { get { return false; } }
    }

    public class Animation : Behaviour
    {
        string playing;
        public AnimationClip clip;
        public bool playAutomatically = true;
        public bool isPlaying { get { return playing != null; } }
        public bool Play() { playing = clip != null ? clip.name : ""; return true; }
        public bool Play(string animation) { playing = animation; return true; }
        public void Stop() { playing = null; }
        public bool IsPlaying(string name) { return playing == name; }
    }

    public enum ParticleSystemStopBehavior { StopEmittingAndClear = 0, StopEmitting = 1 }
    public struct ParticleSystemMinMaxGradient
    {
        public Color color; public Gradient gradient;
        public ParticleSystemMinMaxGradient(Color color) { this.color = color; gradient = null; }
        public ParticleSystemMinMaxGradient(Gradient gradient) { color = Color.white; this.gradient = gradient; }
        public static implicit operator ParticleSystemMinMaxGradient(Color color) { return new ParticleSystemMinMaxGradient(color); }
        public static implicit operator ParticleSystemMinMaxGradient(Gradient gradient) { return new ParticleSystemMinMaxGradient(gradient); }
    }
    public struct ParticleSystemMinMaxCurve
    {
        public float constant;
        public ParticleSystemMinMaxCurve(float constant) { this.constant = constant; }
        public static implicit operator ParticleSystemMinMaxCurve(float constant) { return new ParticleSystemMinMaxCurve(constant); }
    }

    /// <summary>A particle system plays and stops, and keeps its modules' values; it emits nothing.</summary>
    public class ParticleSystem : Component
    {
        internal sealed class State
        {
            public bool emissionEnabled = true;
            public ParticleSystemMinMaxCurve rateOverTime = 10f;
            public bool colorEnabled;
            public ParticleSystemMinMaxGradient colorOverLifetime = Color.white;
            public Color startColor = Color.white;
            public float startSize = 1f, startSpeed = 5f, startLifetime = 5f, duration = 5f, simulationSpeed = 1f;
            public bool loop = true, playOnAwake = true;
            public State Copy() { return (State)MemberwiseClone(); }
        }
        internal State state = new State();
        bool playing, paused;

        public struct EmissionModule
        {
            internal State s;
            public bool enabled { get { return s.emissionEnabled; } set { s.emissionEnabled = value; } }
            public ParticleSystemMinMaxCurve rateOverTime { get { return s.rateOverTime; } set { s.rateOverTime = value; } }
            public float rateOverTimeMultiplier { get { return s.rateOverTime.constant; } set { s.rateOverTime = value; } }
        }
        public struct ColorOverLifetimeModule
        {
            internal State s;
            public bool enabled { get { return s.colorEnabled; } set { s.colorEnabled = value; } }
            public ParticleSystemMinMaxGradient color { get { return s.colorOverLifetime; } set { s.colorOverLifetime = value; } }
        }
        public struct MainModule
        {
            internal State s;
            public ParticleSystemMinMaxGradient startColor { get { return s.startColor; } set { s.startColor = value.color; } }
            public ParticleSystemMinMaxCurve startSize { get { return s.startSize; } set { s.startSize = value.constant; } }
            public ParticleSystemMinMaxCurve startSpeed { get { return s.startSpeed; } set { s.startSpeed = value.constant; } }
            public ParticleSystemMinMaxCurve startLifetime { get { return s.startLifetime; } set { s.startLifetime = value.constant; } }
            public float duration { get { return s.duration; } set { s.duration = value; } }
            public float simulationSpeed { get { return s.simulationSpeed; } set { s.simulationSpeed = value; } }
            public bool loop { get { return s.loop; } set { s.loop = value; } }
            public bool playOnAwake { get { return s.playOnAwake; } set { s.playOnAwake = value; } }
        }

        internal override void AfterClone() { state = state.Copy(); }

        public EmissionModule emission { get { return new EmissionModule { s = state }; } }
        public ColorOverLifetimeModule colorOverLifetime { get { return new ColorOverLifetimeModule { s = state }; } }
        public MainModule main { get { return new MainModule { s = state }; } }
        public Color startColor { get { return state.startColor; } set { state.startColor = value; } }
        public float startSize { get { return state.startSize; } set { state.startSize = value; } }
        public float startLifetime { get { return state.startLifetime; } set { state.startLifetime = value; } }
        public float startSpeed { get { return state.startSpeed; } set { state.startSpeed = value; } }
        public bool loop { get { return state.loop; } set { state.loop = value; } }
        public float duration { get { return state.duration; } }
        public bool isPlaying { get { return playing && !paused; } }
        public bool isPaused { get { return paused; } }
        public bool isStopped { get { return !playing; } }
        public bool isEmitting { get { return playing && !paused && state.emissionEnabled; } }
        public int particleCount { get { return 0; } }

        public void Play() { Play(true); }
        public void Play(bool withChildren) { playing = true; paused = false; if (withChildren) foreach (ParticleSystem p in Children()) p.Play(false); }
        public void Stop() { Stop(true); }
        public void Stop(bool withChildren) { playing = false; paused = false; if (withChildren) foreach (ParticleSystem p in Children()) p.Stop(false); }
        public void Stop(bool withChildren, ParticleSystemStopBehavior stopBehavior) { Stop(withChildren); }
        public void Pause() { Pause(true); }
        public void Pause(bool withChildren) { paused = true; if (withChildren) foreach (ParticleSystem p in Children()) p.Pause(false); }
        public void Clear() { }
        public void Clear(bool withChildren) { }
        public void Emit(int count) { }
        public void Simulate(float t) { }
        public bool IsAlive() { return playing; }
        public bool IsAlive(bool withChildren) { return playing; }
        IEnumerable<ParticleSystem> Children()
        {
            foreach (ParticleSystem p in GetComponentsInChildren<ParticleSystem>(true)) if (p != this) yield return p;
        }
    }
    public enum ParticleSystemRenderMode { Billboard = 0, Stretch = 1, HorizontalBillboard = 2, VerticalBillboard = 3, Mesh = 4 }
    public class ParticleSystemRenderer : Renderer
    {
        public ParticleSystemRenderMode renderMode;
        public float lengthScale = 2f;
    }

    public class AudioClip : Object
    {
        public float length;
        public int samples, channels = 1, frequency = 44100;
    }

    /// <summary>An audio source keeps what it is told to play; nothing is heard.</summary>
    public class AudioSource : Behaviour
    {
        double playStart = -1;
        public AudioClip clip;
        public float volume = 1f, pitch = 1f, time;
        public bool loop, mute, playOnAwake = true, ignoreListenerPause;
        public float spatialBlend, minDistance = 1f, maxDistance = 500f;
        public int priority = 128;
        /// <summary>Playing until the clip's length has passed (a looping or length-0 clip plays until Stop).</summary>
        public bool isPlaying
        {
            get
            {
                if (playStart < 0) return false;
                if (loop || clip == null || clip.length <= 0) return true;
                return Time.timeAsDouble - playStart < clip.length / Math.Max(0.01f, Math.Abs(pitch));
            }
        }
        public void Play() { playStart = Time.timeAsDouble; }
        public void Play(ulong delay) { Play(); }
        public void PlayDelayed(float delay) { playStart = Time.timeAsDouble + delay; }
        public void Stop() { playStart = -1; }
        public void Pause() { playStart = -1; }
        public void UnPause() { playStart = Time.timeAsDouble; }
        public void PlayOneShot(AudioClip clip) { }
        public void PlayOneShot(AudioClip clip, float volumeScale) { }
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { }
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume) { }
    }
    public class AudioListener : Behaviour
    {
        public static float volume { get; set; } = 1f;
        public static bool pause { get; set; }
    }
}
