/*
 * Tracks whether an object with the Target tag is inside this trigger and keeps its Transform,
 * which ranged_attack reads when choosing where to shoot.
 */
using UnityEngine;

public class left_collision : MonoBehaviour
{
    [SerializeField]
    private bool target_at_left_;
    /// <summary>
    /// Empty until set; ranged_attack copies its own target tag here in Start.
    /// </summary>
    [SerializeField]
    private string target_ = "";
    private Transform target_tr_;

    public bool IsTargetOnLeft
    {
        get
        {
            return target_at_left_;
        }
        set
        {
            target_at_left_ = value;
        }
    }
    public string Target
    {
        get
        {
            return target_;
        }
        set
        {
            target_ = value;
        }
    }

    public Transform Target_TR
    {
        get
        {
            return target_tr_;
        }
        set
        {
            target_tr_ = value;
        }
    }

    private void OnTriggerEnter2D(Collider2D collider2D)
    {
        if (collider2D.tag == target_)
        {
            target_at_left_ = true;
            // The Transform is cached only on entry and kept after exit, so it still points at the
            // last target that came in.
            target_tr_ = collider2D.GetComponent<Transform>();
        }
    }

    private void OnTriggerExit2D(Collider2D collision) 
    {
        if(collision.tag == target_)
        {
            target_at_left_ = false;
        }
    }
}
