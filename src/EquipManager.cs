/// <summary>
/// Serializable placeholder that holds no state and has only an empty constructor.
/// </summary>
[System.Serializable]
public class EquipManager
{

    public EquipManager()
    {

    }
}
