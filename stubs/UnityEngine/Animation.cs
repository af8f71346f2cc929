// Stand-in for UnityEngine (Unity's engine API): Animator, ParticleSystem, audio – they hold their values.
namespace UnityEngine
{
    /// <summary>The state is the name last given to Play(); its
    /// normalizedTime counts from 0 at Play() and passes 1 one second later (every clip is taken to
    /// last one second: there are no clips here). No transitions, no animation events.</summary>
    public class Animator : Behaviour
    {
        string stateName = "";
        double stateStart;
        public float speed = 1f;

        readonly System.Collections.Generic.Dictionary<string, float> floats = new System.Collections.Generic.Dictionary<string, float>();

        public void SetFloat(string name, float value) { floats[name] = value; }
        public float GetFloat(string name) { float v; floats.TryGetValue(name, out v); return v; }

        public void Play(string stateName) { Play(stateName, -1, 0f); }
        public void Play(string stateName, int layer, float normalizedTime)
        {
            this.stateName = stateName;
            stateStart = Time.timeAsDouble - normalizedTime;
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            return new AnimatorStateInfo(stateName, (float)((Time.timeAsDouble - stateStart) * speed));
        }
        public void Update(float deltaTime) { }
    }

    public struct AnimatorStateInfo
    {
        readonly string name;
        readonly float time;
        internal AnimatorStateInfo(string name, float time) { this.name = name ?? ""; this.time = time; }
        public bool IsName(string n) { return n == name || (name.Length > 0 && n.EndsWith("." + name)); }
        public float normalizedTime { get { return time; } }
    }

    public struct ParticleSystemMinMaxGradient
    {
        public static implicit operator ParticleSystemMinMaxGradient(Color color) { return new ParticleSystemMinMaxGradient(); }
        public static implicit operator ParticleSystemMinMaxGradient(Gradient gradient) { return new ParticleSystemMinMaxGradient(); }
    }

    /// <summary>A particle system plays and stops, and keeps its modules' values; it emits nothing.</summary>
    public class ParticleSystem : Component
    {
        internal sealed class State
        {
            public bool emissionEnabled = true;
            public ParticleSystemMinMaxGradient colorOverLifetime = Color.white;
            public State Copy() { return (State)MemberwiseClone(); }
        }
        internal State state = new State();

        public struct EmissionModule
        {
            internal State s;
            public bool enabled { get { return s.emissionEnabled; } set { s.emissionEnabled = value; } }
        }
        public struct ColorOverLifetimeModule
        {
            internal State s;
            public ParticleSystemMinMaxGradient color { get { return s.colorOverLifetime; } set { s.colorOverLifetime = value; } }
        }

        internal override void AfterClone() { state = state.Copy(); }

        public EmissionModule emission { get { return new EmissionModule { s = state }; } }
        public ColorOverLifetimeModule colorOverLifetime { get { return new ColorOverLifetimeModule { s = state }; } }
    }
    public class ParticleSystemRenderer : Renderer
    {
    }

    public class AudioClip : Object
    {
    }
}
