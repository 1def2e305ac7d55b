/*
 * Applies boss hits to the player: BossAttack checks a circle and BossDeadlyAttack a wide flat
 * box, each placed by an offset along the boss's local right and up axes, and the first collider
 * found on attackMask has its PlayerStats charged damage or specialDamage.
 */
using UnityEngine;

public class BossWeapon : MonoBehaviour
{

    public Vector3 attackOffset;
    public Vector3 attackOffset2;
    public int damage = 1;
    public int specialDamage = 3;
    public float attackRange = 4.0f;
    public LayerMask attackMask;

    public void BossAttack()
    {
        // The offset's x is measured along transform.right, so the hit area follows the way the
        // boss faces.
        Collider2D colInfo = Physics2D.OverlapCircle(transform.position + transform.right * attackOffset.x + transform.up * attackOffset.y, attackRange, attackMask);
        if (colInfo != null)
        {
            colInfo.GetComponent<PlayerStats>().takeDamage(damage);
        }
    }
    public void BossDeadlyAttack()
    {
        Vector3 pos = transform.position + transform.right * attackOffset2.x + transform.up * attackOffset2.y;
        // A 10 by 0.5 box at angle 0 stays level whatever the boss's rotation.
        Vector2 size = new Vector2(10, 0.5f);
        Collider2D colInfo = Physics2D.OverlapBox(pos, size, 0f, attackMask);
        if (colInfo != null)
        {
            colInfo.GetComponent<PlayerStats>().takeDamage(specialDamage);
        }
    }
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnDrawGizmosSelected()
    {
        Gizmos.DrawWireSphere(transform.position + transform.right * attackOffset.x + transform.up * attackOffset.y, attackRange);
    }
}
