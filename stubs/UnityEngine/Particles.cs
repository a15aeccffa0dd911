// Stand-in for the Unity engine (UnityEngine.ParticleSystem, ParticleEmitter): no particles are made,
// so a system is never alive; an emitter only keeps its emit flag.
namespace UnityEngine
{
	public class ParticleSystem : Component
	{
		public bool IsAlive(bool withChildren)
		{
			return false;
		}
	}

	public class ParticleEmitter : Component
	{
		public bool emit = true;
	}
}
