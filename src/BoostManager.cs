/*
 * Tracks a boost gauge that starts at 40. A started boost drains the gauge at 20 per second, and
 * while no boost runs the gauge can be refilled up to a cap of 100. Callers start a boost with
 * Progress_UseBoost and call Progress_Booster each frame to drain it.
 */
using UnityEngine;

public class BoostManager
{
    bool boostUp;

    float boostRestoreTime = 0.0f;

    float boostTime = 0.0f;

    float boostGage = 40f;

    public BoostManager()
    {
    }
    public float Get_BoosterEnergy()
    {
        return this.boostGage;
    }

    public bool Check_IsBoost()
    {
        return this.boostUp;
    }

    public void Progress_Booster(bool brakeInput)
    {
        if (Check_IsBoost())
        {
            // The gauge is the remaining time times 20, so one 0.1 s frame taken from 2 s of boost
            // time leaves 1.9 s and a gauge of 38.
            boostGage = ((boostTime -= Time.deltaTime) * 20);

            if (this.boostGage <= 0f || brakeInput)
            {
                boostUp = false;
                if (boostGage < 0f)
                {
                    boostGage = 0f;
                }
                return;
            }
        }
    }

    public void Progress_UseBoost()
    {
        if (!Check_IsBoost() && DownHillRider.Instance.Check_RacingState(RacingState.Raicng_Riding))
        {
            if (this.boostGage < 10f)
                return;

            this.boostUp = true;
            // Converts the gauge into seconds at the rate the drain above uses, so the gauge
            // reaches 0 exactly when the time runs out: a gauge of 40 gives 2 seconds.
            this.boostTime = this.boostGage * 0.05f;
        }
    }

    void Progress_BoosterCharge(bool isDrift)
    {
        if (Check_IsBoost())
        {
            return;
        }

        // While no boost runs, adds 2 once per second when drifting and 1 once per second
        // otherwise.
        boostRestoreTime -= Time.deltaTime;
        if (boostRestoreTime <= 0.0f)
        {
            boostRestoreTime = 1.0f;

            if (isDrift)
            {
                Set_AddBoosterEnergy(2f);
            }
            else
            {
                Set_AddBoosterEnergy(1f);
            }
        }
    }
    public void Set_AddBoosterEnergy(float point)
    {
        boostGage += point;

        if (boostGage > 100f)
        {
            boostGage = 100f;
        }
    }

    public void Set_BoostGage(float boostGage)
    {
        this.boostGage = boostGage;
    }
}
