using UnityEngine;

/// <summary>
/// Dresses a rider skeleton: each part prefab's skinned meshes are rebuilt as children of the
/// rider and bound to the rider's own bones (matched by name). The int argument is the layer given
/// to the new part objects.
/// </summary>
public static class AssemblyCharacter
{
    private static readonly ITEM_TYPE[] wearSlots =
    {
        ITEM_TYPE.EQUIP_WEAR_HELMET, ITEM_TYPE.EQUIP_WEAR_JERSEY, ITEM_TYPE.EQUIP_WEAR_PANTS,
        ITEM_TYPE.EQUIP_WEAR_GLOVES, ITEM_TYPE.EQUIP_WEAR_SHOES, ITEM_TYPE.EQUIP_WEAR_PADS
    };

    private static readonly ITEM_TYPE[] bikeSlots =
    {
        ITEM_TYPE.EQUIP_BIKE_FRAME, ITEM_TYPE.EQUIP_BIKE_SUSPENSION, ITEM_TYPE.EQUIP_BIKE_GEAR,
        ITEM_TYPE.EQUIP_BIKE_FRONTTIRE, ITEM_TYPE.EQUIP_BIKE_REARTIRE, ITEM_TYPE.EQUIP_BIKE_SADDLE
    };

    /// <summary>
    /// Attaches the part at setupPath with the part's own material.
    /// </summary>
    public static void Process_CharacterAssembly(GameObject target, string setupPath, int layer)
    {
        Process_CharacterAssembly(target, setupPath, null, layer);
    }

    /// <summary>
    /// Attaches the part at setupPath drawn with the material at materialPath (the part's own one
    /// if that does not load). A path that does not load attaches nothing.
    /// </summary>
    public static void Process_CharacterAssembly(GameObject target, string setupPath, string materialPath, int layer)
    {
        GameObject part = string.IsNullOrEmpty(setupPath) ? null : Resources.Load(setupPath) as GameObject;
        if (part == null)
        {
            return;
        }
        Material material = string.IsNullOrEmpty(materialPath) ? null : Resources.Load(materialPath) as Material;

        foreach (SkinnedMeshRenderer source in part.GetComponentsInChildren<SkinnedMeshRenderer>())
        {
            GameObject partObj = new GameObject(source.name);
            partObj.layer = layer;
            partObj.transform.parent = target.transform;
            SkinnedMeshRenderer skin = partObj.AddComponent<SkinnedMeshRenderer>();

            // Index-aligned with the source bones, since bone weights refer to bones by position.
            Transform[] bones = new Transform[source.bones.Length];
            for (int i = 0; i < bones.Length; i++)
            {
                bones[i] = Find_Bone(target.transform, source.bones[i].name);
            }
            skin.bones = bones;
            skin.sharedMesh = source.sharedMesh;
            skin.material = material != null ? material : source.sharedMaterial;
        }
    }

    /// <summary>
    /// The six wear parts equipped in db; an empty slot gets the body's basic item.
    /// </summary>
    public static void Progress_WearEquip(GameObject target, CharacterDB db)
    {
        for (int i = 0; i < wearSlots.Length; i++)
        {
            Progress_EquipSlot(target, db, wearSlots[i], true);
        }
    }

    /// <summary>
    /// Like Progress_WearEquip, but the bare head of the body's under-wear replaces the helmet.
    /// </summary>
    public static void Progress_HelmetLessWearEquip(GameObject target, CharacterDB db)
    {
        KEY_CHARACTER_LIST character = (KEY_CHARACTER_LIST)db.bodyID;
        Process_CharacterAssembly(target, Defines.BasicRaceWear.Get_Setup(character, EQUIPMENT_CATEGORY.Wear_Helmet),
            Defines.BasicRaceWear.Get_Material(character, EQUIPMENT_CATEGORY.Wear_Helmet), target.layer);
        for (int i = 1; i < wearSlots.Length; i++)
        {
            Progress_EquipSlot(target, db, wearSlots[i], true);
        }
    }

    /// <summary>
    /// The six bike parts equipped in db; an empty slot gets the body's basic bike part.
    /// </summary>
    public static void Progress_BikeEquip(GameObject target, CharacterDB db)
    {
        for (int i = 0; i < bikeSlots.Length; i++)
        {
            Progress_EquipSlot(target, db, bikeSlots[i], false);
        }
    }

    /// <summary>
    /// Destroys every skinned-mesh object under target (not target itself), i.e. all attached parts.
    /// </summary>
    public static void To_ClearSkinnedMeshData(GameObject target)
    {
        foreach (SkinnedMeshRenderer mesh in target.GetComponentsInChildren<SkinnedMeshRenderer>())
        {
            if (mesh.gameObject != target)
            {
                Object.Destroy(mesh.gameObject);
            }
        }
    }

    private static void Progress_EquipSlot(GameObject target, CharacterDB db, ITEM_TYPE slot, bool wear)
    {
        int itemID = db.Get_EquipedItemID(slot);
        if (itemID == 0)
        {
            itemID = wear ? slot.Get_BasicWearUID(db.bodyID) : slot.Get_BasicBikeUID(db.bodyID);
        }

        ItemLookOutData look = TableManager.GetInstance().GetItemLookOutData(itemID);
        if (look == null)
        {
            return;
        }
        KEY_CHARACTER_LIST character = (KEY_CHARACTER_LIST)db.bodyID;
        Process_CharacterAssembly(target, look.Get_LookOutModelPath(character), look.Get_LookOutMaterialPath(character), target.layer);
    }

    /// <summary>
    /// Depth-first search from root, root included; null when no transform has that name.
    /// </summary>
    private static Transform Find_Bone(Transform root, string boneName)
    {
        if (root.name == boneName)
        {
            return root;
        }
        foreach (Transform child in root)
        {
            Transform found = Find_Bone(child, boneName);
            if (found != null)
            {
                return found;
            }
        }
        return null;
    }
}
