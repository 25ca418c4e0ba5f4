/*
 * Animator state behaviour for a crash. On entry it turns the rider's bike collider off, turns off
 * the jump camera for that rider's player number, and clears five skill triggers so a queued skill
 * cannot fire after the crash. On exit it respawns the rider and clears the fail-skill trigger.
 */
using UnityEngine;

public class CrashNormalState : StateMachineBehaviour
{
    private RiderControll riderSteve;
    private CamBasePos cameraBasePos;

    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        riderSteve = animator.GetComponent<RiderControll>();
        riderSteve.Set_BikeCollider(false);

        cameraBasePos = CameraMgr.Instance.GetCamBasePos(riderSteve.Get_PlayerNum);
        cameraBasePos.SetJumpCam(false);

        animator.ResetTrigger("SteveSkill01Trigger");
        animator.ResetTrigger("SteveSkill02Trigger");
        animator.ResetTrigger("SteveSkill03Trigger");
        animator.ResetTrigger("SteveSkill04Trigger");
        animator.ResetTrigger("SteveSkill06Trigger");
    }

    public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        // riderSteve is only set in OnStateEnter, so an exit with no earlier entry skips the
        // respawn.
        if (riderSteve == null)
        {
            return;
        }
        riderSteve.Progress_Respawn();

        animator.ResetTrigger("FailSkillTrigger");
    }
}
