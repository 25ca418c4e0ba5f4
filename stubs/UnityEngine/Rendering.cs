// Stand-in for Unity's rendering module (Camera, renderers, materials, shaders, assets, quality, SystemInfo):
// objects keep their settings and material properties; nothing is drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Texture : Object
    {
    }

    public class Sprite : Object
    {
    }

    public class Mesh : Object
    {
    }

    public class Font : Object
    {
    }

    public class Shader : Object
    {
        private static readonly Dictionary<string, Shader> shaders = new Dictionary<string, Shader>();

        private Shader()
        {
        }

        /// <summary>The shader of that name (one object per name; any name is found).</summary>
        public static Shader Find(string name)
        {
            // An unknown name gets a new shader here, so Find never returns null. Unity returns
            // null for a shader it cannot find.
            if (!shaders.TryGetValue(name, out Shader shader))
            {
                shader = new Shader { name = name };
                shaders[name] = shader;
            }
            return shader;
        }
    }

    /// <summary>Keeps colors and color arrays by property name.</summary>
    public class Material : Object
    {
        private readonly Dictionary<string, Color> colors;
        private readonly Dictionary<string, Color[]> colorArrays;

        public Material(Shader shader)
        {
            this.shader = shader;
            colors = new Dictionary<string, Color>();
            colorArrays = new Dictionary<string, Color[]>();
        }

        public Material(Material source)
        {
            shader = source.shader;
            name = source.name;
            colors = new Dictionary<string, Color>(source.colors);
            colorArrays = new Dictionary<string, Color[]>(source.colorArrays);
        }

        public Shader shader { get; set; }

        /// <summary>The "_Color" property.</summary>
        public Color color
        {
            get { return GetColor("_Color"); }
            set { SetColor("_Color", value); }
        }

        public void SetColor(string name, Color value)
        {
            colors[name] = value;
        }

        public Color GetColor(string name)
        {
            return colors.TryGetValue(name, out Color c) ? c : default(Color);
        }

        public void SetColorArray(string name, List<Color> values)
        {
            colorArrays[name] = values.ToArray();
        }

        /// <summary>A copy of the array set under name; empty if none was set.</summary>
        public Color[] GetColorArray(string name)
        {
            return colorArrays.TryGetValue(name, out Color[] a) ? (Color[])a.Clone() : new Color[0];
        }
    }

    /// <summary>
    /// As in Unity, reading material(s) first gives this renderer its own copies of the shared materials;
    /// sharedMaterial(s) are the assets themselves.
    /// </summary>
    public class Renderer : Component
    {
        [SerializeField] private Material[] m_Materials = new Material[0];
        private bool instanced;

        [field: SerializeField] public bool receiveShadows { get; set; } = true;

        public Material sharedMaterial
        {
            get { return m_Materials.Length > 0 ? m_Materials[0] : null; }
            set { SetFirst(value, false); }
        }

        public Material[] sharedMaterials
        {
            get { return (Material[])m_Materials.Clone(); }
            set { m_Materials = (Material[])value.Clone(); instanced = false; }
        }

        public Material material
        {
            get { Instance(); return sharedMaterial; }
            set { SetFirst(value, true); }
        }

        public Material[] materials
        {
            get { Instance(); return sharedMaterials; }
            set { m_Materials = (Material[])value.Clone(); instanced = true; }
        }

        private void SetFirst(Material value, bool own)
        {
            if (m_Materials.Length == 0)
            {
                m_Materials = new Material[1];
            }
            m_Materials[0] = value;
            instanced = own;
        }

        private void Instance()
        {
            if (instanced)
            {
                return;
            }
            for (int i = 0; i < m_Materials.Length; i++)
            {
                if (m_Materials[i] != null)
                {
                    m_Materials[i] = new Material(m_Materials[i]) { name = m_Materials[i].name + " (Instance)" };
                }
            }
            instanced = true;
        }
    }

    public class MeshRenderer : Renderer
    {
    }

    public class SkinnedMeshRenderer : Renderer
    {
        [field: SerializeField] public Transform[] bones { get; set; } = new Transform[0];
        [field: SerializeField] public Mesh sharedMesh { get; set; }
        [field: SerializeField] public bool skinnedMotionVectors { get; set; } = true;
    }

    public class SpriteRenderer : Renderer
    {
        [field: SerializeField] public Sprite sprite { get; set; }
    }

    public class Camera : Behaviour
    {
        [field: SerializeField] public float fieldOfView { get; set; } = 60f;
        [field: SerializeField] public float nearClipPlane { get; set; } = 0.3f;
        [field: SerializeField] public Rect rect { get; set; } = new Rect(0f, 0f, 1f, 1f);
    }

    public static class QualitySettings
    {
        private static int level;

        public static void SetQualityLevel(int index, bool applyExpensiveChanges = true)
        {
            // Any index is stored as given, and applyExpensiveChanges is ignored, because no
            // settings are ever applied.
            level = index;
        }

        public static int GetQualityLevel()
        {
            return level;
        }
    }

    public static class SystemInfo
    {
        /// <summary>0: there is no graphics device.</summary>
        public static int graphicsMemorySize { get { return 0; } }

        /// <summary>Memory of this machine in MB.</summary>
        public static int systemMemorySize
        {
            // Unity reports the machine's physical memory. Here the figure is the GC's total
            // available memory shifted down to MB, and a memory limit on the process can make it
            // smaller.
            get { return (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes >> 20); }
        }
    }
}
