/*
 * Animator state hook with no overrides, so this state runs no extra code.
 */
using UnityEngine;

public class GoalInState : StateMachineBehaviour {

}
