using UnityEngine;

/// <summary>
/// Fires race effects. An effect is the prefab "Effect/" + its type name, or a blank object of
/// that name when no such prefab exists; it is attached to the given object at the given offset.
/// </summary>
public class EffectMgr
{
    public enum EFFECT_TYPE
    {
        PLAYSCENE_BOOSTER,
        PLAYSCENE_BOOSTER_TAIL,
        PLAYSCENE_DRIFT_LEFT_HIGHSPEED_01,
        PLAYSCENE_DRIFT_LEFT_HIGHSPEED_02,
        PLAYSCENE_DRIFT_RIGHT_HIGHSPEED_01,
        PLAYSCENE_DRIFT_RIGHT_HIGHSPEED_02,
        PLAYSCENE_RIDE_BRAKE_HIGH,
        PLAYSCENE_RIDE_CRASH_L_01,
        PLAYSCENE_RIDE_CRASH_L_02,
        PLAYSCENE_RIDE_CRASH_R_01,
        PLAYSCENE_RIDE_CRASH_R_02,
        PLAYSCENE_RIDE_CRITICAL_BIKE_SMOKE,
        PLAYSCENE_RIDE_HIGH_SPEED,
        PLAYSCENE_RIDE_HIT_WALL_01,
        PLAYSCENE_RIDE_HIT_WALL_02,
        PLAYSCENE_RIDE_JUMP_END,
        PLAYSCENE_RIDE_JUMP_START_FLATLAND_01,
        PLAYSCENE_RIDE_JUMP_START_FLATLAND_02,
        PLAYSCENE_RIDE_RESPAWN,
        PLAYSCENE_RIDE_SKILL_01,
        PLAYSCENE_RIDE_SKILL_01_01,
        PLAYSCENE_RIDE_SKILL_02,
        PLAYSCENE_RIDE_SKILL_03,
        PLAYSCENE_RIDE_SKILL_04,
        PLAYSCENE_RIDE_SKILL_05,
        PLAYSCENE_RIDE_SKILL_05_01,
        PLAYSCENE_RIDE_SKILL_06,
        PLAYSCENE_RIDE_SKILL_07_C01,
        PLAYSCENE_RIDE_SKILL_07_C02,
        PLAYSCENE_RIDE_SKILL_07_L,
        PLAYSCENE_RIDE_SKILL_07_R,
        PLAYSCENE_RIDE_SKILL_08_C01,
        PLAYSCENE_RIDE_SKILL_08_C02,
        PLAYSCENE_RIDE_SKILL_08_L,
        PLAYSCENE_RIDE_SKILL_08_R,
        PLAYSCENE_RIDE_SKILL_09_C01,
        PLAYSCENE_RIDE_SKILL_09_C02,
        PLAYSCENE_RIDE_SKILL_09_L,
        PLAYSCENE_RIDE_SKILL_09_R,
        PLAYSCENE_RIDE_SKILL_10_C01,
        PLAYSCENE_RIDE_SKILL_10_C02,
        PLAYSCENE_RIDE_SKILL_10_C03,
        PLAYSCENE_RIDE_SKILL_10_L,
        PLAYSCENE_RIDE_SKILL_10_R,
        PLAYSCENE_RIDE_STUN,
        PLAYSCENE_RUN,
        PLAYSCENE_START_SPARK,
    }

    private static EffectMgr instance;

    public static EffectMgr GetInstance()
    {
        if (instance == null)
        {
            instance = new EffectMgr();
        }
        return instance;
    }

    /// <summary>
    /// Creates the effect under parent at the local offset. It lives until its DeadSelf.
    /// </summary>
    public EffectObj FireEffect(EFFECT_TYPE type, GameObject parent, Vector3 offset)
    {
        string name = type.ToString();
        GameObject prefab = Resources.Load("Effect/" + name) as GameObject;
        GameObject obj = prefab != null ? Object.Instantiate(prefab) : new GameObject();
        obj.name = name;

        if (parent != null)
        {
            obj.transform.parent = parent.transform;
        }
        obj.transform.localPosition = offset;
        obj.transform.localRotation = Quaternion.identity;

        EffectObj effect = obj.GetComponent<EffectObj>();
        if (effect == null)
        {
            effect = obj.AddComponent<EffectObj>();
        }
        return effect;
    }

    /// <summary>
    /// Fires the effect and removes it after deadTime seconds.
    /// </summary>
    public void FireEffectByDeadTime(EFFECT_TYPE type, GameObject parent, int deadTime, Vector3 offset)
    {
        Object.Destroy(FireEffect(type, parent, offset).gameObject, deadTime);
    }

    public void FireEffectByDeadTime(EFFECT_TYPE type, GameObject parent, int deadTime)
    {
        FireEffectByDeadTime(type, parent, deadTime, Vector3.zero);
    }
}
