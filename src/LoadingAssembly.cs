/*
 * Dresses a rider on the loading screen and switches on its camera. Init_Character branches on
 * type: AI riders read the AI and boss-head tables for tKey and get a head plus five outfit
 * pieces, while the player is dressed from the character DB without a helmet. Both paths choose an
 * animator controller from the body ID and then enable the matching camera, with controller index
 * 3 falling back to camera 0.
 */
using UnityEngine;

public class LoadingAssembly : MonoBehaviour
{
    /// <summary>
    /// Chooses which assembly path Init_Character takes; tKey matters only for AI.
    /// </summary>
    public enum RiderType { player, AI };
    public RiderType type = RiderType.player;
    public int tKey = 0;
    [SerializeField]
    GameObject[] cameras;
    /// <summary>
    /// Needs four entries, since Get_AniControllerIndex returns 3 for the Old Time Rider and for
    /// any unknown body.
    /// </summary>
    public RuntimeAnimatorController[] animControllers;

    /// <summary>
    /// For an AI rider, call this before Init_Character, which reads tKey.
    /// </summary>
    public void Set_BossKey(int key)
    {
        tKey = key;
    }

    public void Init_Character()
    {
        if (type == RiderType.player)
        {
            PlayerAssemBle();
        }
        else
        {
            AIAssemBle();
        }
    }

    void AIAssemBle()
    {
        AIData ai = TableManager.GetInstance().GetAIData(tKey);
        string head = TableManager.Get_WorldBossHead(tKey);
        GetComponent<Animator>().runtimeAnimatorController = animControllers[Get_AniControllerIndex(ai.iBodyID)];

        Progress_CharacterHeadAssemBly(head);
        Progress_CharacterAssemBly(ai.jerseyPath, ai.jerseyTexturePath);
        Progress_CharacterAssemBly(ai.pantsPath, ai.pantsTexturePath);
        Progress_CharacterAssemBly(ai.glovesPath, ai.glovesTexturePath);
        Progress_CharacterAssemBly(ai.shoesPath, ai.shoesTexturePath);
        Progress_CharacterAssemBly(ai.safePadPath, ai.safePadTexturePath);

        int cut = Get_AniControllerIndex(ai.iBodyID);
        // Index 3 has no camera of its own here, so it falls back to camera 0.
        if (cut == 3)
        {
            cut = 0;
        }

        Init_Camera(cut);
    }

    void PlayerAssemBle()
    {
        // Runs before the character DB is read from ItemDB.
        ItemDB.Get_Instance();
        CharacterDB cDb = ItemDB.Get_CharacterDB();
        GetComponent<Animator>().runtimeAnimatorController = animControllers[Get_AniControllerIndex(cDb.bodyID)];
        AssemblyCharacter.Progress_HelmetLessWearEquip(this.gameObject, cDb);
        int cCut = Get_AniControllerIndex(cDb.bodyID);
        if (cCut == 3)
        {
            cCut = 0;
        }

        Init_Camera(cCut);
    }

    /// <summary>
    /// Returns 0, 1 or 2 for Steve, Marie and Devito, and 3 for the Old Time Rider or any other ID.
    /// </summary>
    int Get_AniControllerIndex(int charID)
    {
        if (charID == (int)KEY_CHARACTER_LIST.KEY_CHARACTER_BOSS_OLD_TIME_RIDER)
            return 3;

        switch ((KEY_CHARACTER_LIST)charID)
        {
            case KEY_CHARACTER_LIST.KEY_CHARACTER_STEVE:
                return 0;
            case KEY_CHARACTER_LIST.KEY_CHARACTER_MARIE:
                return 1;
            case KEY_CHARACTER_LIST.KEY_CHARACTER_DEVITO:
                return 2;
            default:
                return 3;
        }
    }

    /// <summary>
    /// Only the camera at cameraIndex stays on. An index outside the array turns them all off.
    /// </summary>
    void Init_Camera(int cameraIndex)
    {
        for (int i = 0; i < cameras.Length; i++)
        {
            cameras[i].SetActive(i == cameraIndex);
        }
    }

    void Progress_CharacterHeadAssemBly(string setupPath)
    {
        AssemblyCharacter.Process_CharacterAssembly(gameObject, setupPath, 25);
    }

    void Progress_CharacterAssemBly(string setupPath, string material)
    {
        AssemblyCharacter.Process_CharacterAssembly(gameObject, setupPath, material, 25);
    }
}
