// Stand-in for the Unity engine (not Unity): rendering and sound with no output. Materials,
// textures and meshes keep their values; a PNG is decoded only for its size.
using System.Linq;
using BigGustave;

namespace UnityEngine {
	public class Texture : Object {
		public int width, height;
	}

	public class Texture2D : Texture {
		public Texture2D(int width, int height) { this.width = width; this.height = height; }

		public bool LoadImage(byte[] datos) {
			Png png = Png.Open(datos);
			width = png.Width;
			height = png.Height;
			return true;
		}
	}

	public class Material : Object {
		public Color color = Color.white;
		public Texture mainTexture;
		public Vector2 mainTextureOffset;
	}

	public class Renderer : Component {
		public Material material = new Material();

		internal override void Copiado() {
			material = new Material { name = material.name, color = material.color, mainTexture = material.mainTexture, mainTextureOffset = material.mainTextureOffset };
		}
	}

	public class Mesh : Object {
		public Vector3[] vertices = new Vector3[0];

		public Bounds bounds {
			get {
				if (vertices.Length == 0) return new Bounds();
				Vector3 min = new Vector3(vertices.Min(v => v.x), vertices.Min(v => v.y), vertices.Min(v => v.z));
				Vector3 max = new Vector3(vertices.Max(v => v.x), vertices.Max(v => v.y), vertices.Max(v => v.z));
				return new Bounds((min + max) / 2, max - min);
			}
		}
	}

	public class MeshFilter : Component {
		public Mesh mesh;
	}

	public class AudioSource : Behaviour {
		public float volume = 1;
		public void Play() { } // no sound here
	}

	public class AudioListener : Behaviour {
		public static float volume = 1;
	}
}
