/*
 * On a physical 2D collision with a collider tagged target_, deals one damage through its
 * PlayerStats component.
 */
using UnityEngine;

public class CollisionWithTarget : MonoBehaviour
{
    [SerializeField]
    private string target_ = "";

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if(collision.collider.tag == target_)
        {
            collision.collider.GetComponent<PlayerStats>().takeDamage(1);
        }
    }
}
