/*
 * Charging attack for an enemy driven by a status_machine. Detection reads the two side trigger
 * components and, when the target is inside either one, turns the enemy toward it and switches the
 * machine to attack. Colossus then counts a wind-up, pushes the body with impulses for a window
 * and hands back to patrol through ResetAttack. Attack is a separate circle-overlap hit that deals
 * 1 damage. The Animator bools "detected" and "attacking" mirror the phase.
 */
using UnityEngine;

public class colossus_attack : MonoBehaviour
{
    [Header("Colossus Properties")]
    [SerializeField]
    public status_machine machine_;

    [SerializeField]
    private string target_;
    [SerializeField]
    private right_collision right_collision_;
    [SerializeField]
    private left_collision left_collision_;
    [SerializeField]
    private float impulse_force_;
    [SerializeField]
    private float charge_attack_time_;
    [SerializeField]
    private float recharge_attack_time_;

    [Header("Attack Range Properties")]
    [SerializeField]
    private Vector3 attackOffset;
    [SerializeField]
    private float attackRange = 4.0f;
    [SerializeField]
    private LayerMask attack_mask = -1;

    private Animator animator;
    private bool charge_;

    /// <summary>
    /// Seconds since detection; it covers both the wind-up and the push window and is zeroed only
    /// by ResetAttack.
    /// </summary>
    private float charge_attack_timer_;
    /// <summary>
    /// True means push toward Vector2.left, false means push toward Vector2.right.
    /// </summary>
    private bool side_to_attack_;

    public float ChargetTimer
    {
        get
        {
            return charge_attack_timer_;
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        // Both triggers are given this component's target tag, replacing whatever tag they held.
        right_collision_.Target = target_;
        left_collision_.Target = target_;

        animator = GetComponent<Animator>();
    }

    private void Detection()
    {
        // Skipped while a charge is under way, so the facing and the side stay fixed until
        // ResetAttack.
        if (!charge_)
        {
            // The four checks are not exclusive; when both triggers hold a target, the last
            // matching block wins. A target level with the enemy in x matches none of them.
            if (right_collision_.IsTargetOnRight && right_collision_.Target_TR.position.x < machine_.EnemyTR.position.x)
            {
                animator.SetBool("detected", true);
                machine_.CurrentStatus = status_machine.EnemyState.attack;
                charge_ = true;
                side_to_attack_ = true;
                machine_.EnemyTR.eulerAngles = machine_.RotateRight;
            }
            if (right_collision_.IsTargetOnRight && right_collision_.Target_TR.position.x > machine_.EnemyTR.position.x)
            {
                animator.SetBool("detected", true);
                machine_.CurrentStatus = status_machine.EnemyState.attack;
                charge_ = true;
                side_to_attack_ = false;
                machine_.EnemyTR.eulerAngles = machine_.RotateLeft;
            }

            if (left_collision_.IsTargetOnLeft && left_collision_.Target_TR.position.x < machine_.EnemyTR.position.x)
            {
                animator.SetBool("detected", true);
                machine_.CurrentStatus = status_machine.EnemyState.attack;
                charge_ = true;
                side_to_attack_ = true;
                machine_.EnemyTR.eulerAngles = machine_.RotateRight;
            }
            if (left_collision_.IsTargetOnLeft && left_collision_.Target_TR.position.x > machine_.EnemyTR.position.x)
            {
                animator.SetBool("detected", true);
                machine_.CurrentStatus = status_machine.EnemyState.attack;
                charge_ = true;
                side_to_attack_ = false;
                machine_.EnemyTR.eulerAngles = machine_.RotateLeft;
            }
        }
    }

    public void Colossus()
    {
        Detection();
        if (charge_)
        {
            // Example with charge_attack_time_ 1 and recharge_attack_time_ 0.5: from 0 to 1 s
            // nothing moves, from 1 to 1.5 s an impulse is added on every call, and past 1.5 s the
            // attack resets to patrol.
            charge_attack_timer_ += Time.deltaTime;
            if (charge_attack_timer_ > charge_attack_time_)
            {
                animator.SetBool("attacking", true);
                if (side_to_attack_)
                {
                    machine_.EnemyRB.AddForce(Vector2.left * impulse_force_, ForceMode2D.Impulse);
                }
                else 
                {
                    machine_.EnemyRB.AddForce(Vector2.right * impulse_force_, ForceMode2D.Impulse);
                }
                if(charge_attack_timer_ > charge_attack_time_ + recharge_attack_time_)
                {
                    ResetAttack();
                }
            }
        }
        if (!machine_.OnGround())
        {
            // Runs on every call, whatever the attack phase.
            machine_.EnemyRB.velocity = Vector2.zero;
        }
    }

    public void ResetAttack()
    {
        charge_attack_timer_ = 0.0f;
        charge_ = false;
        animator.SetBool("attacking", false);
        animator.SetBool("detected", false);
        machine_.CurrentStatus = status_machine.EnemyState.patrol;
    }

    public void Attack()
    {
        Collider2D colInfo = Physics2D.OverlapCircle(transform.position + transform.right * attackOffset.x + transform.up * attackOffset.y, attackRange, attack_mask);
        if(colInfo != null)
        {
            colInfo.GetComponent<PlayerStats>().takeDamage(1);
        }
    }

    void OnDrawGizmosSelected()
    {
        Gizmos.DrawWireSphere(transform.position + transform.right * attackOffset.x + transform.up * attackOffset.y, attackRange);
    }
}
