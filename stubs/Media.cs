// Stand-in for the game engine, which no registry serves: sound, animation and graphics assets.
// There is no audio or rendering here: sources and animators record what they were told.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AudioClip : Object { }

    public class Sprite : Object { }

    public class AudioSource : Behaviour
    {
        public List<AudioClip> played = new List<AudioClip>();
        public int stops;

        public void PlayOneShot(AudioClip clip) => played.Add(clip);
        public void Stop() => stops++;
    }

    public class Animator : Behaviour
    {
        Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public List<string> triggers = new List<string>();

        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out var value) && value;
        public void SetTrigger(string name) => triggers.Add(name);
    }

    public class Shader : Object
    {
        static readonly Dictionary<string, Shader> loaded = new Dictionary<string, Shader>();

        /// <summary>For the host: a shader that Find then knows by its name.</summary>
        public Shader(string name)
        {
            this.name = name;
            loaded[name] = this;
        }

        public static Shader Find(string name) => loaded.TryGetValue(name, out var shader) ? shader : null;
    }

    public class Material : Object
    {
        public Shader shader;

        public Material(Shader shader) => this.shader = shader;
    }
}
