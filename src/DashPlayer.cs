/*
 * Runs a horizontal dash with a cooldown: while DashActive is set, Left Shift applies a one-shot
 * impulse, and once the timer runs out the body's velocity is cleared.
 */
using UnityEngine;

public class DashPlayer : MonoBehaviour
{
    Rigidbody2D myRb;
    public float dashSpeed;
    public float dashTime;
    public float startDashTime;
    int direction;
    public int isDashing;
    Vector2 dir;
    Vector2 dirForce;
    public bool DashActive;
    bool ChangeVelocity;
    public Animator animator;


    // Start is called before the first frame update
    void Start()
    {
        myRb = GetComponent<Rigidbody2D>();
        // Starting at startDashTime means the first dash is possible only after that many seconds.
        dashTime = startDashTime;
    }

    // Update is called once per frame
    void Update()
    {
        if (DashActive)
        {
            if (dashTime <= 0 && Input.GetKeyDown(KeyCode.LeftShift))
            {
                animator.SetTrigger("dash");
                // Raw axis is -1, 0 or 1, so with no horizontal key held the impulse is zero while
                // the sound, trigger and timer still run.
                dir.x = Input.GetAxisRaw("Horizontal");
                Sounds.PlaySounds("dash");
                dir.y = 0;
                isDashing = 1;
                myRb.AddRelativeForce(dir * dashSpeed, ForceMode2D.Impulse);
                dashTime = startDashTime;
                ChangeVelocity = true;
            }

            else
            {
                dashTime -= Time.deltaTime;
                if (dashTime < 0 && ChangeVelocity)
                {
                    animator.ResetTrigger("dash");
                    dashTime = 0;
                    isDashing = 0;
                    ChangeVelocity = false;
                    // Subtracting the velocity from itself zeroes both axes, so with startDashTime
                    // 0.5 the body stops dead half a second after the press.
                    myRb.velocity -= new Vector2(myRb.velocity.x, myRb.velocity.y);
                }
            }            
        }
    }
}
