/*
 * Drives a ranged enemy's attack cycle each frame: Detection reads the two trigger sensors, picks
 * a side from the target's x relative to the enemy, and switches the shared status_machine to
 * attack. Update then fires one arrow, waits attack_delay_, and repeats until shoots_max_in_attack
 * arrows have gone, after which the shot flags, counter and timer reset and the machine returns to
 * patrol. Start copies target_ into both sensors so they watch the same tag the arrows damage.
 */
using UnityEngine;

public class ranged_attack : MonoBehaviour
{
    [Header("Ranged Properties")]
    [SerializeField]
    public status_machine machine_;
    [SerializeField]
    private string target_;
    [SerializeField]
    private right_collision right_collision_;
    [SerializeField]
    private left_collision left_collision_;
    [SerializeField]
    private GameObject arrow_prefab_;
    [SerializeField]
    private float attack_delay_;
    [SerializeField]
    private int shoots_in_attack;
    [SerializeField]
    private int shoots_max_in_attack;

    [Header("Arrow Properties")]
    [SerializeField]
    private Vector2 arrow_speed_ = Vector2.zero;
    private Vector2 arrow_dir_ = Vector2.zero;

    [SerializeField]
    private float arrow_timeout_;

    private Vector2 left_dir_ = Vector2.left;
    private Vector2 right_dir_ = Vector2.right;

    private Animator animator;
    /// <summary>
    /// shoot_ marks an attack cycle in progress and keeps Detection from reconsidering the side
    /// until the cycle ends; shooted_ marks that the current shot has been fired and its delay is
    /// running.
    /// </summary>
    private bool shoot_;
    private bool shooted_;
    /// <summary>
    /// True when the target is at a smaller x than the enemy, which sends arrows left.
    /// </summary>
    private bool side_to_attack_;
    private bool stop_detection_;

    private float charge_attack_timer_;


    // Start is called before the first frame update
    void Start()
    {
        right_collision_.Target = target_;
        left_collision_.Target = target_;

        animator = GetComponent<Animator>();
    }

    private void Detection()
    {
        if (!shoot_)
        {
            // Later checks overwrite earlier ones in the same frame, and a target at exactly the
            // enemy's x matches none, so no attack starts. For example, an enemy at x 10 and a
            // target at 7 set side true and rotation RotateRight, and the arrow later flies left.
            if (right_collision_.IsTargetOnRight && right_collision_.Target_TR.position.x < machine_.EnemyTR.position.x)
            {
                animator.SetBool("detected", true);
                machine_.CurrentStatus = status_machine.EnemyState.attack;
                shoot_ = true;
                side_to_attack_ = true;
                machine_.EnemyTR.eulerAngles = machine_.RotateRight;
            }
            if (right_collision_.IsTargetOnRight && right_collision_.Target_TR.position.x > machine_.EnemyTR.position.x)
            {
                animator.SetBool("detected", true);
                machine_.CurrentStatus = status_machine.EnemyState.attack;
                shoot_ = true;
                side_to_attack_ = false;
                machine_.EnemyTR.eulerAngles = machine_.RotateLeft;
            }

            if (left_collision_.IsTargetOnLeft && left_collision_.Target_TR.position.x < machine_.EnemyTR.position.x)
            {
                animator.SetBool("detected", true);
                machine_.CurrentStatus = status_machine.EnemyState.attack;
                shoot_ = true;
                side_to_attack_ = true;
                machine_.EnemyTR.eulerAngles = machine_.RotateRight;
            }
            if (left_collision_.IsTargetOnLeft && left_collision_.Target_TR.position.x > machine_.EnemyTR.position.x)
            {
                animator.SetBool("detected", true);
                machine_.CurrentStatus = status_machine.EnemyState.attack;
                shoot_ = true;
                side_to_attack_ = false;
                machine_.EnemyTR.eulerAngles = machine_.RotateLeft;
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        Detection();
        if (shoot_ && !shooted_)
        {
            animator.SetBool("attacking", true);
            // Spawns at the enemy's position and rotation, then passes on the speed, lifetime and
            // the target tag the arrow checks on contact.
            arrow arrow = Instantiate(arrow_prefab_, machine_.EnemyTR.position, machine_.EnemyTR.rotation).GetComponent<arrow>();
            arrow.Speed = arrow_speed_;
            arrow.TimeOut = arrow_timeout_;
            arrow.Target = target_;
            if (side_to_attack_)
            {
                arrow.Dir = left_dir_;
            }
            else
            {
                arrow.Dir = right_dir_;
            }
            shooted_ = true;
        }
        if (shooted_)
        {
            charge_attack_timer_ += Time.deltaTime;
            // With attack_delay_ 1.5 and shoots_max_in_attack 3, shots come about 1.5 seconds
            // apart and the cycle ends after the third delay, roughly 4.5 seconds in.
            if (charge_attack_timer_ > attack_delay_)
            {
                shooted_ = false;
                shoots_in_attack++;
                charge_attack_timer_ = 0;
                animator.SetBool("attacking", false);
                animator.SetBool("detected", false);
            }
        }

        // The count only rises when a delay ends, so the last shot's delay finishes before the
        // enemy returns to patrol.
        if(shoots_in_attack >= shoots_max_in_attack)
        {
            shooted_ = false;
            shoot_ = false;
            shoots_in_attack = 0;
            charge_attack_timer_ = 0;
            machine_.CurrentStatus = status_machine.EnemyState.patrol;
        }
    }
}
