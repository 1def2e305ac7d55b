/*
 * Sets the Rigidbody2D's velocity each frame. The horizontal part comes from the input axis unless
 * a dash is running, and the vertical part comes from this class's own gravity, grounding and
 * jumps.
 */
using UnityEngine;

public class PlayerMove : MonoBehaviour
{
    public int SaltosMaximos = 1;
    [SerializeField]
    private float speed_ = 5.0f;
    [SerializeField]
    private float jump_speed_ = 8.0f;
    [SerializeField]
    private float gravity_ = 20.0f;
    [SerializeField]
    private Vector2 ground_check_ = new Vector2(0.0f, -0.5f);
    [SerializeField]
    private float ground_check_radius_ = 0.1f;
    [SerializeField]
    private LayerMask ground_mask_;

    private Rigidbody2D rb_;
    private DashPlayer dash_;
    private int saltos_;

    // Start is called before the first frame update
    void Start()
    {
        rb_ = GetComponent<Rigidbody2D>();
        dash_ = GetComponent<DashPlayer>();
    }

    // Update is called once per frame
    void Update()
    {
        Vector2 velocity = rb_.velocity;
        if (dash_.isDashing == 0)
        {
            velocity.x = Input.GetAxisRaw("Horizontal") * speed_;
        }
        // The player counts as grounded only when not rising. A jump's next frame, still touching
        // the floor at 8 up, keeps falling under gravity instead of being zeroed. Landing resets
        // the jump count.
        if (velocity.y <= 0 && Physics2D.OverlapCircle(rb_.position + ground_check_, ground_check_radius_, ground_mask_) != null)
        {
            velocity.y = 0;
            saltos_ = 0;
        }
        else
        {
            velocity.y -= gravity_ * Time.deltaTime;
        }
        // The count resets only on ground, so SaltosMaximos 2 allows one more press in the air.
        if (Input.GetKeyDown(KeyCode.Space) && saltos_ < SaltosMaximos)
        {
            velocity.y = jump_speed_;
            saltos_++;
        }
        rb_.velocity = velocity;
    }
}
