/*
 * Switches a set of skinned meshes to a shader found by name, keeps their material instances, and
 * toggles them between half and full opacity by setting each material's colour.
 */
using UnityEngine;
using System.Collections.Generic;

public class MeshTransparentController
{
    private SkinnedMeshRenderer[] renderers;
    private List<Material> materials = new List<Material>();

    public MeshTransparentController(SkinnedMeshRenderer[] m_renderers)
    {
        this.renderers = m_renderers;

        Init();
    }

    ~MeshTransparentController()
    {
        this.renderers = null;
        this.materials.Clear();
    }

    private void Init()
    {
        // Reading smr.material gives each renderer its own material instance, so the colour
        // changes below affect only these renderers.
        foreach(SkinnedMeshRenderer smr in renderers)
        {
            smr.material.shader = Shader.Find("Toony Colors Pro 2/DownHill/AlphaShder");
            materials.Add(smr.material);
        }
    }

    public void TransparentObject(bool check)
    {
        if (check)
        {
            foreach(Material m in materials)
            {
                // The colour is set to white with alpha 0.5, which also replaces any tint the
                // material had; the opaque branch restores plain white, not the earlier colour.
                m.color = new Color(1, 1, 1, 0.5f);
            }
        }
        else
        {
            foreach(Material m in materials)
            {
                m.color = new Color(1, 1, 1, 1);
            }
        }
    }
}
