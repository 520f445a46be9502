// Stands in for Unity's audio, camera, animation, renderer, particle, mesh and screen types: plain value holders.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AudioClip : Object { }
    public class Texture : Object { }
    public class Mesh : Object { }

    public class Material : Object
    {
        public Vector2 mainTextureOffset;
        public void SetColor(string name, Color color) { }
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1f;
        public bool mute, isPlaying;
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
        public void PlayOneShot(AudioClip clip) { }
    }

    public class AudioListener : Behaviour { }
    public class Camera : Behaviour { }

    public class AnimationState
    {
        public float length;
    }

    public class Animation : Behaviour
    {
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        /// <summary>
        /// An unknown name adds and returns a new empty state with length 0 here, where Unity
        /// returns null for a clip the Animation does not hold.
        /// </summary>
        public AnimationState this[string name] => states.TryGetValue(name, out var s) ? s : states[name] = new AnimationState();
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material = new Material();
    }

    public class TrailRenderer : Renderer { }

    public class MeshFilter : Component
    {
        public Mesh mesh;
    }

    public class ParticleEmitter : Component
    {
        public float minSize, maxSize, minEnergy, maxEnergy, minEmission, maxEmission;
        public Vector3 localVelocity, worldVelocity;
        public void Emit(Vector3 pos, Vector3 velocity, float size, float energy, Color color) { }
    }

    public struct WheelHit
    {
        public Vector3 point, normal;
    }

    public static class Screen
    {
        /// <summary>
        /// The size is fixed at 1920 by 1080 here; Unity reports the real size of the screen or
        /// window.
        /// </summary>
        public static int width => 1920;
        public static int height => 1080;
    }
}
