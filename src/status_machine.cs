using UnityEngine;

public class status_machine : MonoBehaviour
{
    public enum EnemyState
    {
        patrol,
        attack
    }

    [Header("Movement Properties")]
    [SerializeField]
    private float speed_ = 2.0f;
    public int xDir = 1;

    [Header("Ground Check Properties")]
    [SerializeField]
    private Vector2 ground_check_ = new Vector2(0.6f, -0.6f);
    [SerializeField]
    private float ground_check_radius_ = 0.1f;
    [SerializeField]
    private LayerMask ground_mask_;

    private EnemyState current_status_;
    private Rigidbody2D enemy_rb_;
    private patrol_state patrol_;
    private colossus_attack colossus_;

    public Transform EnemyTR
    {
        get
        {
            return transform;
        }
    }
    public Rigidbody2D EnemyRB
    {
        get
        {
            return enemy_rb_;
        }
    }
    public EnemyState CurrentStatus
    {
        get
        {
            return current_status_;
        }
        set
        {
            current_status_ = value;
        }
    }
    // Facing left (moving left) at (0, 0, 0) and right at (0, 180, 0), as Boss does.
    public Vector3 RotateRight
    {
        get
        {
            return new Vector3(0, 0, 0);
        }
    }
    public Vector3 RotateLeft
    {
        get
        {
            return new Vector3(0, 180, 0);
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        enemy_rb_ = GetComponent<Rigidbody2D>();
        patrol_ = GetComponent<patrol_state>();
        colossus_ = GetComponent<colossus_attack>();
    }

    void FixedUpdate()
    {
        if (colossus_ != null)
        {
            colossus_.Colossus();
        }
        if (current_status_ == EnemyState.patrol)
        {
            patrol_.Patrol();
        }
    }

    public void HorizontalMovement()
    {
        if (xDir < 0)
        {
            EnemyTR.eulerAngles = RotateRight;
        }
        else
        {
            EnemyTR.eulerAngles = RotateLeft;
        }
        enemy_rb_.MovePosition(enemy_rb_.position + Vector2.right * (xDir * speed_ * Time.fixedDeltaTime));
    }

    // Ground at the ground check in front of the enemy: the front is -right, as it faces.
    public bool OnGround()
    {
        Vector3 check = EnemyTR.position - EnemyTR.right * ground_check_.x + EnemyTR.up * ground_check_.y;
        return Physics2D.OverlapCircle(check, ground_check_radius_, ground_mask_) != null;
    }
}
