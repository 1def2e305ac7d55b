/*
 * Moves a projectile in a fixed direction, removes it after a timeout and damages a tagged target
 * it touches; ranged_attack fills in these properties after spawning it.
 */
using UnityEngine;

public class arrow : MonoBehaviour
{
    [SerializeField]
    private Vector2 speed_ = Vector2.zero;

    [SerializeField]
    private Vector2 dir_ = Vector2.zero;
    [SerializeField]
    private float timeout_;

    private string target_ = "";
    private Rigidbody2D rb_;

    public Vector2 Speed
    {
        get
        {
            return speed_;
        }
        set
        {
            speed_ = value;
        }
    }
    public Vector2 Dir
    {
        get
        {
            return dir_;
        }
        set
        {
            dir_ = value;
        }
    }
    public float TimeOut
    {
        get
        {
            return timeout_;
        }
        set
        {
            timeout_ = value;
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

    // Use this for initialization
    void Start()
    {
        rb_ = GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void Update()
    {
        // Speed and direction multiply component-wise: speed (5,5) with direction (-1,0) and a
        // fixedDeltaTime of 0.02 moves it 0.1 left per call.
        rb_.MovePosition(rb_.position + speed_ * dir_ * Time.fixedDeltaTime);
        // Called every frame, but the object goes at the first scheduled moment, timeout_ seconds
        // after its first Update.
        Destroy(gameObject, timeout_);
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        // A hit on the target deals one damage and removes the arrow at once; other tags pass
        // through.
        if(collision.tag == target_)
        {
            collision.GetComponent<PlayerStats>().takeDamage(1);
            Destroy(gameObject);
        }
    }
}
