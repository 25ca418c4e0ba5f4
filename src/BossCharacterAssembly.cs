/*
 * Builds a selectable World Grand Prix boss model and keeps its look in step with the player's
 * progress. Init_BossData reads the boss and AI tables for a key, picks an animator controller by
 * body, puts the head and five outfit pieces on this object and sizes its box collider.
 * Refresh_Data then shows the cleared and level-cap markers, and either paints every skinned-mesh
 * material black or restores the colors recorded on the first refresh. The Old Time Rider boss
 * stays black and unanimated until the Swollen Old Time Rider boss is also cleared.
 * Button_BossFocus passes clicks on to the manager given at init.
 */
using System.Collections.Generic;
using UnityEngine;

public class BossCharacterAssembly : MonoBehaviour
{
    /// <summary>
    /// Set only by Init_BossData; until then Button_BossFocus ignores clicks because of its null
    /// check.
    /// </summary>
    WorldGrandPrixBossManager bossManager;
    /// <summary>
    /// Each material of each child SkinnedMeshRenderer, in renderer then slot order; a material's
    /// position here is its key in the three color dictionaries.
    /// </summary>
    List<Material> allMaterial = new List<Material>();
    /// <summary>
    /// Maps an allMaterial index to a list whose element [0] is the _Color read on the first
    /// Refresh_Active; the _HColor and _SColor dictionaries follow the same scheme.
    /// </summary>
    Dictionary<int, List<Color>> oriTexColor = new Dictionary<int, List<Color>>();
    Dictionary<int, List<Color>> oriHColor = new Dictionary<int, List<Color>>();
    Dictionary<int, List<Color>> oriSColor = new Dictionary<int, List<Color>>();

    /// <summary>
    /// Indices 0, 1 and 2 serve Steve, Marie and Devito bodies and 3 the Old Time Rider boss, so
    /// the array needs four entries when that boss is shown.
    /// </summary>
    [SerializeField]
    RuntimeAnimatorController[] controllers;

    /// <summary>
    /// Name of the animator bool parameter, read from the boss anim table and toggled by
    /// Progress_Animator.
    /// </summary>
    string animKey = string.Empty;
    int bossKey = 0;
    int bossIndex = 0;
    WorldGrandPrixBossData bossData;
    AIData aiData;
    Animator myAnimator = null;

    [SerializeField]
    GameObject clearObj = null;
    [SerializeField]
    GameObject lvCapObj = null;
    [SerializeField]
    UILabel lvCapLabel = null;

    SkinnedMeshRenderer[] meshRenders;

    /// <summary>
    /// A nonzero value makes Start dress this object from that key on its own.
    /// </summary>
    public int testKey = 0;

    private void Start()
    {
        // Start only builds the look; bossData, bossKey and the controller stay unset, so
        // Refresh_Data and Progress_Animator still need Init_BossData.
        if (testKey == 0)
            return;
        myAnimator = GetComponent<Animator>();
        aiData = TableManager.GetInstance().GetAIData(testKey);
        string head = TableManager.Get_WorldBossHead(testKey);
        animKey = TableManager.Get_BossAnimKey(testKey);

        Progress_CharacterHeadAssemBly(head);
        Progress_CharacterAssemBly(aiData.jerseyPath, aiData.jerseyTexturePath);
        Progress_CharacterAssemBly(aiData.pantsPath, aiData.pantsTexturePath);
        Progress_CharacterAssemBly(aiData.glovesPath, aiData.glovesTexturePath);
        Progress_CharacterAssemBly(aiData.shoesPath, aiData.shoesTexturePath);
        Progress_CharacterAssemBly(aiData.safePadPath, aiData.safePadTexturePath);
        
    }

    /// <summary>
    /// tIndex is not used here; it is handed back to the manager when this boss is clicked.
    /// </summary>
    public void Init_BossData(int tKey, int tIndex, WorldGrandPrixBossManager manager)
    {
        bossKey = tKey;
        bossIndex = tIndex;
        bossManager = manager;
        myAnimator = GetComponent<Animator>();
        bossData = TableManager.GetInstance().GetWorldGrandPrixBossData(tKey);
        aiData = TableManager.GetInstance().GetAIData(tKey);

        // Runs after bossKey and myAnimator are set, because Init_AnimatorSetting reads both.
        Init_AnimatorSetting(aiData.iBodyID);

        string head = TableManager.Get_WorldBossHead(tKey);
        animKey = TableManager.Get_BossAnimKey(tKey);

        Progress_CharacterHeadAssemBly(head);
        Progress_CharacterAssemBly(aiData.jerseyPath, aiData.jerseyTexturePath);
        Progress_CharacterAssemBly(aiData.pantsPath, aiData.pantsTexturePath);
        Progress_CharacterAssemBly(aiData.glovesPath, aiData.glovesTexturePath);
        Progress_CharacterAssemBly(aiData.shoesPath, aiData.shoesTexturePath);
        Progress_CharacterAssemBly(aiData.safePadPath, aiData.safePadTexturePath);
        // The collider sits 1 unit up; its size comes from the body, e.g. 1 x 2 x 1 for a Devito
        // body.
        GetComponent<BoxCollider>().center = new Vector3(0, 1, 0);
        GetComponent<BoxCollider>().size = Get_BoxSize(aiData.iBodyID);
    }

    /// <summary>
    /// Both helpers read bossData, so Init_BossData must have run first.
    /// </summary>
    public void Refresh_Data()
    {
        Refresh_Info();
        Refresh_Active();
    }

    void Refresh_Info()
    {
        clearObj.SetActive(Check_BossIsCleared());
        // The cap marker is shown while the player's level is below the boss cap.
        lvCapObj.SetActive(!Check_ChanllengeEnoughLv());
        // The label always carries the cap, e.g. iBossLvCap 30 gives "Lv.30", whether or not its
        // marker is visible.
        lvCapLabel.text = string.Format("Lv.{0}", bossData.iBossLvCap);
    }

    void Refresh_Active()
    {
        meshRenders = GetComponentsInChildren<SkinnedMeshRenderer>();

        for (int i = 0; i < meshRenders.Length; i++)
        {
            for (int j = 0; j < meshRenders[i].materials.Length; j++)
            {
                allMaterial.Add(meshRenders[i].materials[j]);
            }
        }

        // The snapshot is taken only while the dictionaries are empty, so later refreshes restore
        // the colors seen on the first one, before any blackout.
        if (oriTexColor.Count <= 0)
        {
            for (int i = 0; i < allMaterial.Count; i++)
            {
                oriTexColor.Add(i, new List<Color>());
                oriTexColor[i].Add(allMaterial[i].GetColor("_Color"));

                oriHColor.Add(i, new List<Color>());
                oriHColor[i].Add(allMaterial[i].GetColor("_HColor"));

                oriSColor.Add(i, new List<Color>());
                oriSColor[i].Add(allMaterial[i].GetColor("_SColor"));
            }
        }

        // The Old Time Rider needs two conditions, enough level and the Swollen Old Time Rider
        // cleared; failing either one paints it black.
        if (bossData.iBossID == (int)KEY_CHARACTER_LIST.KEY_CHARACTER_BOSS_OLD_TIME_RIDER)
        {
            if (!Check_ChanllengeEnoughLv() || ItemDB.Get_CharacterDB().Check_BossIsClear((int)KEY_CHARACTER_LIST.KEY_CHARACTER_BOSS_SWOLLEN_OLD_TIME_RIDER) == false)
            {
                for (int i = 0; i < allMaterial.Count; i++)
                {
                    allMaterial[i].SetColor("_Color", Color.black);
                    allMaterial[i].SetColor("_HColor", Color.black);
                    allMaterial[i].SetColor("_SColor", Color.black);
                }
            }
            else
            {
                for (int i = 0; i < allMaterial.Count; i++)
                {
                    // Only indexes present in the snapshot are restored; any material beyond them
                    // keeps its current colors.
                    if (oriTexColor.ContainsKey(i))
                    {
                        allMaterial[i].SetColor("_Color", oriTexColor[i][0]);
                        allMaterial[i].SetColor("_HColor", oriHColor[i][0]);
                        allMaterial[i].SetColor("_SColor", oriSColor[i][0]);
                    }
                }
            }
        }
        else
        {
            // Other bosses depend on level alone: below the cap all three colors go black, at or
            // above it the snapshot colors return.
            if (!Check_ChanllengeEnoughLv())
            {
                for (int i = 0; i < allMaterial.Count; i++)
                {
                    allMaterial[i].SetColor("_Color", Color.black);
                    allMaterial[i].SetColor("_HColor", Color.black);
                    allMaterial[i].SetColor("_SColor", Color.black);
                }
            }
            else
            {
                for (int i = 0; i < allMaterial.Count; i++)
                {
                    if (oriTexColor.ContainsKey(i))
                    {
                        allMaterial[i].SetColor("_Color", oriTexColor[i][0]);
                        allMaterial[i].SetColor("_HColor", oriHColor[i][0]);
                        allMaterial[i].SetColor("_SColor", oriSColor[i][0]);
                    }
                }
            }
        }
    }

    public bool Check_BossIsCleared()
    {
        return ItemDB.Get_CharacterDB().Check_BossClear(bossKey);
    }

    public bool Check_ChanllengeEnoughLv()
    {
        // Uses >=, so reaching the cap exactly is enough: level 20 against cap 20 passes.
        return ItemDB.Get_CharacterLv() >= bossData.iBossLvCap;
    }

    public int Get_ChanllengeCost()
    {
        return bossData.iChallengeCostVal;
    }

    /// <summary>
    /// Only the Old Time Rider overrides select, holding the bool false under the same two lock
    /// conditions as Refresh_Active; other bosses take select as given.
    /// </summary>
    public void Progress_Animator(bool select)
    {
        if (bossData.iBossID == (int)KEY_CHARACTER_LIST.KEY_CHARACTER_BOSS_OLD_TIME_RIDER)
        {
            if (!Check_ChanllengeEnoughLv() || ItemDB.Get_CharacterDB().Check_BossIsClear((int)KEY_CHARACTER_LIST.KEY_CHARACTER_BOSS_SWOLLEN_OLD_TIME_RIDER) == false)
            {
                myAnimator.SetBool(animKey, false);
            }
            else
            {
                myAnimator.SetBool(animKey, select);
            }
        }
        else
        {
            myAnimator.SetBool(animKey, select);
        }
    }

    private Vector3 Get_BoxSize(int bodyID)
    {
        // Devito bodies get a box twice as wide; every other body, including unlisted ones, gets
        // 0.5 x 2 x 1.
        switch ((KEY_CHARACTER_LIST)bodyID)
        {
            case KEY_CHARACTER_LIST.KEY_CHARACTER_STEVE:
            case KEY_CHARACTER_LIST.KEY_CHARACTER_MARIE:
                return new Vector3(0.5f, 2, 1);
            case KEY_CHARACTER_LIST.KEY_CHARACTER_DEVITO:
                return new Vector3(1, 2, 1);
        }

        return new Vector3(0.5f, 2, 1);
    }

    private void Init_AnimatorSetting(int bodyID)
    {
        // A body outside the three cases leaves tC null, which clears the controller unless the
        // boss override below applies.
        RuntimeAnimatorController tC = null;

        switch ((KEY_CHARACTER_LIST)bodyID)
        {
            case KEY_CHARACTER_LIST.KEY_CHARACTER_STEVE:
                tC = controllers[0];
                break;
            case KEY_CHARACTER_LIST.KEY_CHARACTER_MARIE:
                tC = controllers[1];
                break;
            case KEY_CHARACTER_LIST.KEY_CHARACTER_DEVITO:
                tC = controllers[2];
                break;
        }

        // This compares bossKey, not bodyID, so the Old Time Rider gets controllers[3] whatever
        // body its AI data names.
        if (bossKey == (int)KEY_CHARACTER_LIST.KEY_CHARACTER_BOSS_OLD_TIME_RIDER)
        {
            tC = controllers[3];
        }

        myAnimator.runtimeAnimatorController = tC;
    }

    public WorldGrandPrixBossData Get_WorldBossData()
    {
        return bossData;
    }

    void Progress_CharacterHeadAssemBly(string setupPath)
    {
        // The head overload takes no texture path, unlike the outfit pieces.
        AssemblyCharacter.Process_CharacterAssembly(gameObject, setupPath, 25);
    }

    void Progress_CharacterAssemBly(string setupPath, string material)
    {
        AssemblyCharacter.Process_CharacterAssembly(gameObject, setupPath, material, 25);
    }

    public AIData Get_AIData()
    {
        return aiData;
    }

    public void Button_BossFocus()
    {
        // Acts only when the manager reports this transform in position; it then plays the click
        // sound, tells the manager this bossIndex, and starts the selection animation only if the
        // level is high enough.
        if (bossManager != null && bossManager.Check_BossInposition(transform) == true)
        {
            SoundMgr.Instance.PlayOneShot(SoundMgr.Instance.clickSound);
            if (bossManager != null)
            {
                bossManager.Progress_BossClick(bossIndex);
            }

            if (Check_ChanllengeEnoughLv())
            {
                Progress_Animator(true);
            }

        }
    }
}

/// <summary>
/// Pairs a string key with a bone root transform; serializable so Unity can store it inside other
/// components' fields.
/// </summary>
[System.Serializable]
public class IntContainer
{
    public string key;
    public Transform boneRoot;
}
