/*
 * Turns drift effects on and off for a rider object that carries either a player RiderControll or
 * an AI OpponentControl. It also keeps the effects handed to it in a dictionary, so they can be
 * hidden together once the player has stopped racing. Update refreshes the player data each frame
 * from the player rider.
 */
using UnityEngine;
using System.Collections.Generic;

public class RaceEffectController : MonoBehaviour
{
    private PlayerRaceData playerData = null;

    private RiderControll playerRider = null;
    private RGSK.OpponentControl aiRider = null;

    /// <summary>
    /// Keyed by Unity instance ID; adding the same effect twice throws from Dictionary.Add.
    /// </summary>
    private Dictionary<int, EffectObj> ownedEffects = new Dictionary<int, EffectObj>();

    public GameObject[] driftEffect;        // 0 : Normal, 1 : HighSpeed

    void Awake()
    {
        Init_EffectController();
    }

    void Update()
    {
        if (this.playerRider)
        {
            playerData = playerRider.Get_PlayerData();
        }
    }

    private void Init_EffectController()
    {
        this.playerRider = base.GetComponent<RiderControll>();
        this.aiRider = base.GetComponent<RGSK.OpponentControl>();
    }

    public void Set_AddOwnedEffect(EffectObj effect)
    {
        this.ownedEffects.Add(effect.GetInstanceID(), effect);
    }

    /// <summary>
    /// When both controllers are present the player branch is taken; an AI rider uses only the
    /// normal drift effect.
    /// </summary>
    public void Set_DriftEffect(bool check)
    {
        if (this.playerRider != null)
        {
            Progress_PlayerDriftEffect(check);
        }
        else if (this.aiRider != null)
        {
            driftEffect[0].SetActive(check);
        }
    }

    private void Progress_PlayerDriftEffect(bool check)
    {
        // At high speed only the high-speed effect follows check and the normal one is forced off;
        // otherwise it is the reverse, so at most one of the two shows.
        if (this.playerRider.Check_IsHighSpeed)
        {
            this.driftEffect[0].SetActive(false);
            this.driftEffect[1].SetActive(check);
        }
        else
        {
            this.driftEffect[0].SetActive(check);
            this.driftEffect[1].SetActive(false);
        }
    }

    public void Set_PlayerEffectActive(bool check)
    {
        // Acts only when the player's result rank is no longer Rank_Playing, and then hides every
        // owned effect and both drift effects; playerData is set in Update, so a player rider and
        // at least one Update are needed first.
        if (!playerData.Check_ResultRank(ResultRank.Rank_Playing))
        {
            foreach(var i in ownedEffects)
            {
                // An exception while hiding one effect, such as one whose object was destroyed, is
                // swallowed so the remaining effects are still hidden.
                try
                {
                    i.Value.gameObject.SetActive(false);
                }
                catch
                {

                }
            }

            driftEffect[0].SetActive(false);
            driftEffect[1].SetActive(false);
        }
    }

    private void Progress_AiDriftEffect(bool check)
    {
        this.driftEffect[0].SetActive(check);
    }
}
