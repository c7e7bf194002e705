// Stand-in for Unity 4's AudioSource: silent. A sound "plays" from the frame its object appears for
// a fixed placeholder length, or until it is destroyed when it loops. Not Unity's code.
namespace UnityEngine
{
	public class AudioSource : Behaviour
	{
		public bool loop;
		public float length = 1f;
		internal float elapsed;

		public bool isPlaying { get { return loop || elapsed < length; } }

		internal void Advance(float dt) { elapsed += dt; }
	}
}
