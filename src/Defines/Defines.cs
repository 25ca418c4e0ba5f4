/*
 * Holds shared constants: rider prefab paths, object tags, camera fields of view, steering and
 * roll limits, skill points, and per-character ability values. It also holds the default wear
 * paths for each character and equipment slot. BasicRaceWear picks the per-character wear class,
 * and that class's own switch maps the slot to a setup or material path. Characters other than
 * Devito and Marie fall back to Steve's set. Slots other than jersey, pants, gloves and shoes fall
 * back to the head path.
 */
namespace Defines
{
    /// <summary>
    /// Name strings used as identifiers by other code, so a changed value must still match the name
    /// wherever it is set or read.
    /// </summary>
    public class StrCommon
    {
        public const string GameStructStr = "DownHillInfoStruct";
        public const string NextSceneInfoName = "NextSceneInfo";
    }

    /// <summary>
    /// Each character has one rider setup and one carry setup. The paths have no file extension,
    /// and their st_, de_ and ma_ prefixes match the same characters' wear paths below.
    /// </summary>
    public class StrRiderModelPath
    {
        public const string SteveRiderSetup = "Prefabs/RiderRace/st_Base_Rider_Steve";
        public const string SteveRunnerSetup = "Prefabs/RiderRace/st_Base_Carry_Setup";
        public const string DevitoRiderSetup = "Prefabs/RiderRace/de_Base_Rider_Devito";
        public const string DevitoRunnerSetup = "Prefabs/RiderRace/de_Base_Carry_Setup";
        public const string MarieRiderSetup = "Prefabs/RiderRace/ma_Base_Rider_Marie";
        public const string MarieRunnerSetup = "Prefabs/RiderRace/ma_Base_Carry_Setup";
    }

    /// <summary>
    /// Tag values must equal tags defined in the Unity project exactly, because tags compare as
    /// whole strings. RiderCrashSensor writes "TrickyTag" and "RespawnObj" as literals, so a change
    /// here must be repeated there.
    /// </summary>
    public class StrTag
    {
        public const string RespawnObj_Tag = "RespawnObj";
        public const string GhostSaveObj_Tag = "GhostSaveObj";
        public const string GhostCollider_Tag = "GhostCollider";
        public const string TrickTag_Tag = "TrickyTag";
        public const string SelectRider_Tag = "SelectRider";
    }

    /// <summary>
    /// Field-of-view values are in degrees, as Unity cameras use them. Each boost value exceeds the
    /// matching normal one: 45 over 25 for 1P, then 60 over 50, 65 over 55 and 70 over 60.
    /// </summary>
    public class CamDefine
    {
        public const float lookAtCamDist = 4f;
        public const float VScamFiledOfView = 45f;
        public const float camFieldOfView1P = 25f;
        public const float camFieldOfView2P = 50f;
        public const float camFieldOfView3P = 55f;
        public const float camFieldOfView4P = 60f;
        public const float boostFieldOfView1P = 45f;
        public const float boostFieldOfView2P = 60f;
        public const float boostFieldOfView3P = 65f;
        public const float boostFieldOfView4P = 70f;
        public const float JumpFiledOfView = 45f;
    }

    public class BikeTurnAngleNum
    {
        /// <summary>
        /// The trick roll of 15 is three above the normal roll of 12.
        /// </summary>
        public const float NormalRollAngle = 12f;
        public const float TrickRollAngle = 15f;
    }

    public class SuccessSkillPoint
    {
        /// <summary>
        /// The small, middle and large points double at each step: 5, 10, 20.
        /// </summary>
        public const float SteveSkillSmallPoint = 5f;
        public const float SteveSkillMiddlePoint = 10f;
        public const float SteveSkillLargePoint = 20f;
    }

    public class BoostSpeedVal
    {
        public const float SpeedVal = 5f;
    }

    public class RiderSteerAngle
    {
        /// <summary>
        /// All three steer limits share the value 7.
        /// </summary>
        public const float NormalMaxSteerAngle = 7f;
        public const float TrickyMaxSteerAngle = 7f;
        public const float WillyMaxSteerAngle = 7f;
    }

    public class ResourcePath
    {
        /// <summary>
        /// The two model prefixes end in a slash, so a file name can be appended directly. The wear
        /// classes below write these prefixes out in full instead of building on them, so changing
        /// a prefix here does not move those paths.
        /// </summary>
        public const string ItemIconAtlasPath = "Atlas/ItemIcon/AllItemIcon";
        public const string MaterialIconAtlasPath = "Atlas/ItemIcon/ItemIcon";
        public const string AllModelPath = "FBXModels/AllModel/";
        public const string AllModelMaterialPath = "FBXModels/AllModel/Materials/";
    }

    public class BasicRaceWear
    {
        /// <summary>
        /// Get_Setup and Get_Material switch on the same characters, so a setup and its material
        /// come from the same wear class. A character added to one switch must be added to the
        /// other to keep them paired.
        /// </summary>
        public static string Get_Setup(KEY_CHARACTER_LIST character, EQUIPMENT_CATEGORY parts)
        {
            switch (character)
            {
                case KEY_CHARACTER_LIST.KEY_CHARACTER_DEVITO:
                    return DevitoUnderWear.Get_Setup(parts);
                case KEY_CHARACTER_LIST.KEY_CHARACTER_MARIE:
                    return MarieUnderWear.Get_Setup(parts);
                case KEY_CHARACTER_LIST.KEY_CHARACTER_STEVE:
                // Steve shares the default branch, so any other character value gets Steve's wear
                // rather than no path.
                default:
                    return SteveUnderWear.Get_Setup(parts);
            }
        }

        public static string Get_Material(KEY_CHARACTER_LIST character, EQUIPMENT_CATEGORY parts)
        {
            switch (character)
            {
                case KEY_CHARACTER_LIST.KEY_CHARACTER_DEVITO:
                    return DevitoUnderWear.Get_Material(parts);
                case KEY_CHARACTER_LIST.KEY_CHARACTER_MARIE:
                    return MarieUnderWear.Get_Material(parts);
                case KEY_CHARACTER_LIST.KEY_CHARACTER_STEVE:
                default:
                    return SteveUnderWear.Get_Material(parts);
            }
        }
    }

    /// <summary>
    /// In Steve's set each material has the same base name as its setup, without "_setup" and
    /// placed under Materials/.
    /// </summary>
    public class SteveUnderWear
    {
        public const string sUWHeadSetup = "FBXModels/AllModel/st_04_a_001_setup";
        public const string sUWHeadMaterial = "FBXModels/AllModel/Materials/st_04_a_001";
        public const string sUWUpperBodySetup = "FBXModels/AllModel/st_04_b_001_setup";
        public const string sUWUpperBodyMaterial = "FBXModels/AllModel/Materials/st_04_b_001";
        public const string sUWLowerBodySetup = "FBXModels/AllModel/st_04_c_001_setup";
        public const string sUWLowerBodyMaterial = "FBXModels/AllModel/Materials/st_04_c_001";
        public const string sUWGloveSteup = "FBXModels/AllModel/st_04_d_001_setup";
        public const string sUWGloveMaterials = "FBXModels/AllModel/Materials/st_04_d_001";
        public const string sUWShoseSetup = "FBXModels/AllModel/st_04_f_001_setup";
        public const string sUWShoseMaterial = "FBXModels/AllModel/Materials/st_04_f_001";

        public static string Get_Setup(EQUIPMENT_CATEGORY parts)
        {
            switch (parts)
            {
                case EQUIPMENT_CATEGORY.Wear_Jersy:
                    return sUWUpperBodySetup;
                case EQUIPMENT_CATEGORY.Wear_Pants:
                    return sUWLowerBodySetup;
                case EQUIPMENT_CATEGORY.Wear_Gloves:
                    return sUWGloveSteup;
                case EQUIPMENT_CATEGORY.Wear_Shoes:
                    return sUWShoseSetup;
                case EQUIPMENT_CATEGORY.Wear_Helmet:
                // The helmet shares the default branch, so any slot without its own case gets the
                // head path. This includes a slot later added to the enum.
                default:
                    return sUWHeadSetup;
            }
        }

        /// <summary>
        /// Switches on the same slots as Get_Setup, so a slot change must be made in both methods
        /// to keep the setup and material for a slot paired.
        /// </summary>
        public static string Get_Material(EQUIPMENT_CATEGORY parts)
        {
            switch (parts)
            {
                case EQUIPMENT_CATEGORY.Wear_Jersy:
                    return sUWUpperBodyMaterial;
                case EQUIPMENT_CATEGORY.Wear_Pants:
                    return sUWLowerBodyMaterial;
                case EQUIPMENT_CATEGORY.Wear_Gloves:
                    return sUWGloveMaterials;
                case EQUIPMENT_CATEGORY.Wear_Shoes:
                    return sUWShoseMaterial;
                case EQUIPMENT_CATEGORY.Wear_Helmet:
                default:
                    return sUWHeadMaterial;
            }
        }
    }

    /// <summary>
    /// Unlike Steve's set, the upper body setup here is b_001 while its material is b_002. The
    /// lower body and shoes use 16 instead of 04 in the name.
    /// </summary>
    public class DevitoUnderWear
    {
        public const string dUWHeadSetup = "FBXModels/AllModel/de_04_a_001_setup";
        public const string dUWHeadMaterial = "FBXModels/AllModel/Materials/de_04_a_001";
        public const string dUWUpperBodySetup = "FBXModels/AllModel/de_04_b_001_setup";
        public const string dUWUpperBodyMaterial = "FBXModels/AllModel/Materials/de_04_b_002";
        public const string dUWLowerBodySetup = "FBXModels/AllModel/de_16_c_001_setup";
        public const string dUWLowerBodyMaterial = "FBXModels/AllModel/Materials/de_16_c_001";
        public const string dUWGloveSteup = "FBXModels/AllModel/de_04_d_001_setup";
        public const string dUWGloveMaterials = "FBXModels/AllModel/Materials/de_04_d_001";
        public const string dUWShoseSetup = "FBXModels/AllModel/de_16_f_001_setup";
        public const string dUWShoseMaterial = "FBXModels/AllModel/Materials/de_16_f_001";

        /// <summary>
        /// Uses the same slot mapping as SteveUnderWear.Get_Setup, with Devito's paths.
        /// </summary>
        public static string Get_Setup(EQUIPMENT_CATEGORY parts)
        {
            switch (parts)
            {
                case EQUIPMENT_CATEGORY.Wear_Jersy:
                    return dUWUpperBodySetup;
                case EQUIPMENT_CATEGORY.Wear_Pants:
                    return dUWLowerBodySetup;
                case EQUIPMENT_CATEGORY.Wear_Gloves:
                    return dUWGloveSteup;
                case EQUIPMENT_CATEGORY.Wear_Shoes:
                    return dUWShoseSetup;
                case EQUIPMENT_CATEGORY.Wear_Helmet:
                default:
                    return dUWHeadSetup;
            }
        }

        public static string Get_Material(EQUIPMENT_CATEGORY parts)
        {
            switch (parts)
            {
                case EQUIPMENT_CATEGORY.Wear_Jersy:
                    return dUWUpperBodyMaterial;
                case EQUIPMENT_CATEGORY.Wear_Pants:
                    return dUWLowerBodyMaterial;
                case EQUIPMENT_CATEGORY.Wear_Gloves:
                    return dUWGloveMaterials;
                case EQUIPMENT_CATEGORY.Wear_Shoes:
                    return dUWShoseMaterial;
                case EQUIPMENT_CATEGORY.Wear_Helmet:
                default:
                    return dUWHeadMaterial;
            }
        }
    }

    /// <summary>
    /// The upper and lower body materials (b_004, c_005) do not share their setups' numbers, and
    /// the shoes use 17 instead of 04.
    /// </summary>
    public class MarieUnderWear
    {
        public const string mUWHeadSetup = "FBXModels/AllModel/ma_04_a_001_setup";
        public const string mUWHeadMaterial = "FBXModels/AllModel/Materials/ma_04_a_001";
        public const string mUWUpperBodySetup = "FBXModels/AllModel/ma_04_b_001_setup";
        public const string mUWUpperBodyMaterial = "FBXModels/AllModel/Materials/ma_04_b_004";
        public const string mUWLowerBodySetup = "FBXModels/AllModel/ma_04_c_001_setup";
        public const string mUWLowerBodyMaterial = "FBXModels/AllModel/Materials/ma_04_c_005";
        public const string mUWGloveSteup = "FBXModels/AllModel/ma_04_d_001_setup";
        public const string mUWGloveMaterials = "FBXModels/AllModel/Materials/ma_04_d_001";
        public const string mUWShoseSetup = "FBXModels/AllModel/ma_17_f_001_setup";
        public const string mUWShoseMaterial = "FBXModels/AllModel/Materials/ma_17_f_001";

        public static string Get_Setup(EQUIPMENT_CATEGORY parts)
        {
            switch (parts)
            {
                case EQUIPMENT_CATEGORY.Wear_Jersy:
                    return mUWUpperBodySetup;
                case EQUIPMENT_CATEGORY.Wear_Pants:
                    return mUWLowerBodySetup;
                case EQUIPMENT_CATEGORY.Wear_Gloves:
                    return mUWGloveSteup;
                case EQUIPMENT_CATEGORY.Wear_Shoes:
                    return mUWShoseSetup;
                case EQUIPMENT_CATEGORY.Wear_Helmet:
                default:
                    return mUWHeadSetup;
            }
        }

        public static string Get_Material(EQUIPMENT_CATEGORY parts)
        {
            switch (parts)
            {
                case EQUIPMENT_CATEGORY.Wear_Jersy:
                    return mUWUpperBodyMaterial;
                case EQUIPMENT_CATEGORY.Wear_Pants:
                    return mUWLowerBodyMaterial;
                case EQUIPMENT_CATEGORY.Wear_Gloves:
                    return mUWGloveMaterials;
                case EQUIPMENT_CATEGORY.Wear_Shoes:
                    return mUWShoseMaterial;
                case EQUIPMENT_CATEGORY.Wear_Helmet:
                default:
                    return mUWHeadMaterial;
            }
        }
    }

    public class StatusBarVal
    {
        public const float statusMaxVal = 300f;
    }

    /// <summary>
    /// Six abilities for each of three characters, summing to 71 for Steve, 67 for Devito and 66
    /// for Marie. Each character's highest value is ZToH 18 for Steve, durability 15 for Devito,
    /// and jump and booster charge 12 for Marie.
    /// </summary>
    public class InvenAbilityVal
    {
        public const int SteveSpeedVal = 11;
        public const int SteveZToHVal = 18;
        public const int SteveDurabilityVal = 10;
        public const int SteveJumpVal = 11;
        public const int SteveHandlingVal = 10;
        public const int SteveBoosterChargeVal = 11;

        public const int DevitoSpeedVal = 11;
        public const int DevitoZToHVal = 11;
        public const int DevitoDurabilityVal = 15;
        public const int DevitoJumpVal = 10;
        public const int DevitoHandlingVal = 10;
        public const int DevitoBoosterChargeVal = 10;

        public const int MarieSpeedVal = 11;
        public const int MarieZToHVal = 11;
        public const int MarieDurabilityVal = 10;
        public const int MarieJumpVal = 12;
        public const int MarieHandlingVal = 10;
        public const int MarieBoosterChargeVal = 12;
    }
}
