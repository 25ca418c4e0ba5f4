using UnityEngine;

/// <summary>
/// Base of the preview rider models: attaches equipment parts to this rider's skeleton.
/// </summary>
public class BaseCharModel : MonoBehaviour
{
    /// <summary>
    /// Attaches the skinned meshes of the part prefab at modelPath, drawn with the material at
    /// materialPath, on this object's layer.
    /// </summary>
    protected void Progress_AddEquipmentPartsByItemData(string modelPath, string materialPath)
    {
        AssemblyCharacter.Process_CharacterAssembly(gameObject, modelPath, materialPath, gameObject.layer);
    }
}
