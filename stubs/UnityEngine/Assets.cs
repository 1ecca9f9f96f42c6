// Stand-in for the Unity engine, written for this project to run headless.

namespace UnityEngine
{
    public class Sprite : Object { }

    public class Material : Object { }

    public class TextAsset : Object
    {
        public TextAsset(string text) { this.text = text; }
        public string text { get; private set; }
    }

    public class Animator : Behaviour { }

    public class SkinnedMeshRenderer : Component
    {
        /// <summary>
        /// Unity's getter hands out a per-renderer copy; this stub returns the stored material.
        /// </summary>
        public Material material { get; set; }
    }

    public class ParticleSystem : Component { }

    public class Canvas : Behaviour { }

    public class CanvasGroup : Behaviour
    {
        float m_alpha = 1f;
        public float alpha { get { return m_alpha; } set { m_alpha = Mathf.Clamp01(value); } }
    }

    public class TextMesh : Component
    {
        public string text { get; set; } = "";
    }
}
