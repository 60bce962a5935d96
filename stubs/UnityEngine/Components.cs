// Stand-in for Unity's built-in components: Camera, Collider, BoxCollider, AudioSource, Animation, ParticleSystem (state only, nothing drawn or played).
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        RenderTexture target;
        // A camera that renders into a texture has it set in the scene; here every camera has one of screen size.
        public RenderTexture targetTexture { get => target ?? (target = new RenderTexture(Screen.width, Screen.height, 24)); set => target = value; }
        public void Render() { }
        public Ray ScreenPointToRay(Vector3 position) => new Ray(new Vector3(position.x, position.y, -1000f), Vector3.forward);
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class BoxCollider : Collider { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = clip != null;
        public void Stop() => isPlaying = false;
    }

    public class Animation : Behaviour
    {
        public bool isPlaying { get; private set; }
        public bool Play() { isPlaying = true; return true; }
        public void Stop() => isPlaying = false;
    }

    // No particles are emitted, so a system is never alive.
    public class ParticleSystem : Component
    {
        public bool IsAlive() => false;
    }
}
