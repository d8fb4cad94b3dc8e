// Stand-in for the Invector third-person character controller: characters with health (100 at start).
// An AI enemy whose health reaches 0 removes its own object 1 s later, as a dead body leaves the level.
using UnityEngine;

namespace Invector {

	public class vCharacter : MonoBehaviour {
		public float currentHealth = 100;
	}

	public class v_AIController : vCharacter {
		bool dead;

		void Update () {
			if (!dead && currentHealth <= 0) {
				dead = true;
				Destroy (gameObject, 1);
			}
		}
	}
}

namespace Invector.CharacterController {

	public class vThirdPersonController : vCharacter {}
}
