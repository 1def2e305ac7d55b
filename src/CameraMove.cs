/*
 * Keeps the camera on the followed object's x and y each physics step, clamped to a box, while the
 * camera's own depth stays unchanged.
 */
using UnityEngine;

[RequireComponent(typeof(Camera))]
public class CameraMove : MonoBehaviour
{

    public GameObject follow;
    public Vector2 minCamPos = new Vector2(-0.15f, -3.87f);
    public Vector2 maxCamPos = new Vector2(500, -3.87f);


    private Vector3 next_pos_;

    // Start is called before the first frame update
    void Start()
    {
    
    }

    void FixedUpdate()
    {
        float x = follow.transform.position.x;
        float y = follow.transform.position.y;
        // With the defaults, x = -2 becomes -0.15, and y is pinned at -3.87 because both bounds
        // are equal.
        next_pos_.x = Mathf.Clamp(x, minCamPos.x, maxCamPos.x);
        next_pos_.y = Mathf.Clamp(y, minCamPos.y, maxCamPos.y);
        next_pos_.z = transform.position.z;

        transform.position = next_pos_;
    }
}
