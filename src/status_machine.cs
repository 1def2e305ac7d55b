using UnityEngine;

public class status_machine : MonoBehaviour
{
    public enum EnemyState
    {
        patrol,
        attack
    }

    public EnemyState CurrentStatus;
    public Transform EnemyTR;
    public Rigidbody2D EnemyRB;
    public int xDir = 1;
    // Facing left (moving left) at (0, 0, 0) and right at (0, 180, 0), as Boss does.
    public Vector3 RotateRight = new Vector3(0, 0, 0);
    public Vector3 RotateLeft = new Vector3(0, 180, 0);

    [SerializeField]
    private float speed_ = 2.0f;
    [SerializeField]
    private Vector2 ground_check_ = new Vector2(0.6f, -0.6f);
    [SerializeField]
    private float ground_check_radius_ = 0.1f;
    [SerializeField]
    private LayerMask ground_mask_;

    private patrol_state patrol_;
    private colossus_attack colossus_;

    // Start is called before the first frame update
    void Start()
    {
        EnemyTR = transform;
        EnemyRB = GetComponent<Rigidbody2D>();
        patrol_ = GetComponent<patrol_state>();
        colossus_ = GetComponent<colossus_attack>();
    }

    void FixedUpdate()
    {
        if (colossus_ != null)
        {
            colossus_.Colossus();
        }
        if (CurrentStatus == EnemyState.patrol)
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
        EnemyRB.MovePosition(EnemyRB.position + Vector2.right * (xDir * speed_ * Time.fixedDeltaTime));
    }

    // Ground at the check in front of the enemy, the front being -right as it faces.
    public bool OnGround()
    {
        Vector3 check = EnemyTR.position - EnemyTR.right * ground_check_.x + EnemyTR.up * ground_check_.y;
        return Physics2D.OverlapCircle(check, ground_check_radius_, ground_mask_) != null;
    }
}
