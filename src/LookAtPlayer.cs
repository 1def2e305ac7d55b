using UnityEngine;

public class LookAtPlayer : StateMachineBehaviour
{
    // OnStateEnter is called when a transition starts and the state machine starts to evaluate this state
    override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        animator.GetComponent<Boss>().LookAtPlayer();
    }

    // OnStateUpdate is called on each Update frame between OnStateEnter and OnStateExit callbacks
    override public void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        animator.GetComponent<Boss>().LookAtPlayer();

        if(animator.GetComponent<Boss>().DetectPlayerOnDistance())
        {
            animator.SetTrigger("Reach");
            animator.SetTrigger("Attack1");
            animator.ResetTrigger("Walk");
        }
        else 
        {
            animator.SetTrigger("Walk");
            animator.ResetTrigger("Reach");
            animator.ResetTrigger("Attack1");
        }
    }

    // OnStateExit is called when a transition ends and the state machine finishes evaluating this state
    override public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) 
    {
        animator.ResetTrigger("Reach");
        animator.ResetTrigger("Attack1");
        animator.ResetTrigger("Walk");
    }
}
