// Stand-in for Unity's AudioSource: playing a clip prints its name.
namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        public void PlayOneShot(AudioClip clip)
        {
            Engine.Print("Sound: " + clip.name);
        }
    }
}
