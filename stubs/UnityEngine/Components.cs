// Stand-in for the Unity engine: the physics, sound, camera, animation and UI components that the game's scripts use.
using System;

namespace UnityEngine {

	public class Rigidbody : Component {
		public bool isKinematic;
	}

	public class Collider : Component {
		public bool enabled = true;
	}

	public class BoxCollider : Collider {
	}

	public class Collision {
		public GameObject gameObject;
	}

	public class AudioClip : Object {
	}

	public class AudioSource : Behaviour {
		public bool isPlaying;

		public void Play() { isPlaying = true; }
		public void Pause() { isPlaying = false; }
	}

	public class Animation : Behaviour {
		public bool isPlaying;

		public void Play() { isPlaying = true; }
	}

	public class Camera : Behaviour {
	}

	public class AddComponentMenu : Attribute {
		public AddComponentMenu(string menuName) { }
	}
}

namespace UnityEngine.UI {

	public class Text : Behaviour {
		public string text = "";
		public int fontSize = 14;
	}
}
