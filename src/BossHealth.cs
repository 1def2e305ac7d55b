using UnityEngine;

public class BossHealth : MonoBehaviour
{
    public float boss_health_ = 1000.0f;
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }
}
