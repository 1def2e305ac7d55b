using UnityEngine;

public class damageOnHit : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }
    void HitCharacter(GameObject other)
    {       
            if (other.CompareTag("Player"))
            {
            } 
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
