/*
 * Gives a boss enemy steering helpers aimed at the object found by player_tag in Start, which the
 * animator state behaviours call to face the player, approach it and check its range each frame.
 */
using UnityEngine;

public class Boss : MonoBehaviour
{
    public string player_tag;
    private GameObject player;
    public float detection_distance;
    private void Start()
    {
        player = GameObject.FindGameObjectWithTag(player_tag);
    }

    public void LookAtPlayer()
    {
        Transform boss_transform;
        boss_transform = transform;

        // Rotation 0 keeps the default facing and 180 around Y mirrors it, so a player at exactly
        // the same x gets the 180 turn.
        if (player.transform.position.x < boss_transform.position.x)
        {
            boss_transform.localEulerAngles = new Vector3(0, 0, 0);
        }
        else
        {
            boss_transform.localEulerAngles = new Vector3(0, 180, 0);
        }
    }

    public void AdvanceTowardPlayer()
    {
        Transform boss_transform;
        boss_transform = transform;

        float speed;
        // Fixed speed of one unit per second, and MoveTowards never carries the boss past the
        // player's position.
        speed = 1.0f * Time.deltaTime;
        boss_transform.position = Vector3.MoveTowards(boss_transform.position, player.transform.position, speed);
    }

    public bool DetectPlayerOnDistance()
    {
        if (Vector2.Distance(player.transform.position, GetComponent<Transform>().position) <= detection_distance)
        {
            return true;
        }
        return false;
    }

    // Update is called once per frame
    public void Update()
    {

    }
}
