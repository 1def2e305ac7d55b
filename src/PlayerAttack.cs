/*
 * When X is pressed while playerCanAttack is true, this fires the "attack" trigger. It then takes
 * damage from the first collider in attackMask within attackRange of a point offset along the
 * player's right and up axes.
 */
using UnityEngine;

public class PlayerAttack : MonoBehaviour
{
    public bool playerCanAttack;
    public float damage = 50.0f;
    public Vector3 attackOffset;
    public float attackRange = 1.5f;
    public LayerMask attackMask;

    private Animator animator;

    // Start is called before the first frame update
    void Start()
    {
        animator = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        if (playerCanAttack && Input.GetKeyDown(KeyCode.X))
        {
            animator.SetTrigger("attack");
            Collider2D colInfo = Physics2D.OverlapCircle(transform.position + transform.right * attackOffset.x + transform.up * attackOffset.y, attackRange, attackMask);
            if (colInfo != null)
            {
                // Any collider found must carry BossHealth. With the level's mask, only the boss
                // layer is hit.
                colInfo.GetComponent<BossHealth>().boss_health_ -= damage;
            }
        }
    }
}
