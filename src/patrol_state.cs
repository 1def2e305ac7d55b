/*
 * Random wander for a grounded enemy. PatrolState alternates a pause and a move of equal random
 * length and picks a random direction for the next cycle. Patrol turns the enemy around whenever
 * status_machine reports it off the ground.
 */
using UnityEngine;

public class patrol_state : MonoBehaviour
{
    [Header("Patrol Properties")]
    [SerializeField]
    private status_machine machine_;

    [SerializeField]
    private Vector2 seed_range_ = Vector2.zero;
    private Vector2 next_move_ = Vector2.zero;

    private bool changing_dir_;
    private float stop_timer_;
    private float restart_timer_;
    private float start_seed;

    public bool ChangingDir
    {
        get
        {
            return changing_dir_;
        }
        set
        {
            changing_dir_ = value;
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        start_seed = Random.Range(seed_range_.x, seed_range_.y);
        next_move_ = new Vector2();
    }

    private void PatrolState()
    {
        // Time advances by the fixed step on each call, so the timing assumes one call per physics
        // step. Example with start_seed 2: about 2 s idle, then about 2 s moving, then a new seed
        // is drawn.
        restart_timer_ += Time.fixedDeltaTime;
        if (restart_timer_ > start_seed)
        {
            machine_.HorizontalMovement();
            stop_timer_ += Time.fixedDeltaTime;
            if (stop_timer_ > start_seed)
            {
                restart_timer_ = 0;
                stop_timer_ = 0;
                start_seed = Random.Range(seed_range_.x, seed_range_.y);

                // The int overload excludes the maximum, giving 0 or 1 with even odds.
                if (Random.Range(0, 2) == 0)
                {
                    machine_.xDir = -1;
                }
                else
                {
                    machine_.xDir = 1;
                }
            }
        }

        
    }

    public void Patrol()
    {
        if (machine_.OnGround())
        {
            PatrolState();
        }
        if (!machine_.OnGround() && machine_.xDir > 0)
        {
            machine_.EnemyTR.eulerAngles = machine_.RotateRight;
            machine_.xDir = -1;
        }

        else if (!machine_.OnGround() && machine_.xDir < 0)
        {
            machine_.EnemyTR.eulerAngles = machine_.RotateLeft;
            machine_.xDir = 1;
        }
    }
}
