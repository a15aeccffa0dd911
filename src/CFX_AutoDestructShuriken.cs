using UnityEngine;

/// <summary>
/// C* Auto-Destruct Shuriken (Wrapper 1.0)
/// Used to destroy a GameObject with a ShurikenParticleSystem when the particles run out.
/// </summary>
[RequireComponent(typeof(ParticleSystem))]

public class CFX_AutoDestructShuriken : MonoBehaviour {

	void Update() {
		// IsAlive(true) also checks child particle systems, so the object stays until every one of
		// them has finished.
		if(!particleSystem.IsAlive(true))
			Destroy(gameObject);
	}
}
