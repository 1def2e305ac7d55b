/*
 * A collectible that acts once when it touches an object tagged "player". Identifier picks the
 * effect, after which the item's own sprite and collider are switched off. A separate ObtainSprite
 * then fades in from clear and stays for timerShow seconds, driven from Update through
 * ShowObtainSprite.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PickUpItem : MonoBehaviour
{

    public int Identifier;
    public string name;
    private Collider2D myCol;
    float timerShow = 4;
    bool showObtainSprite;
    float alfaCounter;
    public GameObject ObtainSprite;

    public Camera camara;

    private void Start()           
    {
        myCol = GetComponent<Collider2D>();
    }

    void OnTriggerEnter2D(Collider2D collision)            
    {
        if (collision.gameObject.tag == "player")
        {
            print("Obtained the " + name);
            // Case 0 sets PlayerMove.SaltosMaximos to 2, 1 refills HP and clears the damage
            // overlay, 2 enables attacking, 3 enables the dash, and 4 loads the next scene by
            // build index; any other value only hides the item.
            switch (Identifier)
            {
                case 0:
                    collision.gameObject.GetComponent<PlayerMove>().SaltosMaximos = 2;
                    break;
                case 1:
                    collision.gameObject.GetComponent<PlayerStats>().current_hp_ = collision.gameObject.GetComponent<PlayerStats>().max_hp_;
                    collision.gameObject.GetComponent<PlayerStats>().player_hp_ui_.RestoreHP();
                    collision.GetComponentInChildren<DeadTransition>().AddHPmoregrey();
                    break;
                case 2:
                    collision.gameObject.GetComponent<PlayerAttack>().playerCanAttack = true;
                    break;
                case 3:
                    collision.gameObject.GetComponent<DashPlayer>().DashActive = true;
                    break;
                case 4:
                    SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
                    Sounds.PlaySounds("encuentro");
                    break;
            }
            GetComponent<SpriteRenderer>().enabled = false;
            ObtainSprite.GetComponent<SpriteRenderer>().enabled = true;
            ObtainSprite.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
            showObtainSprite = true;
            // Disabling the collider stops the trigger from firing again, so the effect applies
            // once.
            myCol.enabled = false;
        }
    }


    public void ShowObtainSprite()
    {
        timerShow -= Time.deltaTime;
        // Alpha grows by elapsed seconds, so it reaches 1 after about one second of the
        // four-second display.
        alfaCounter += Time.deltaTime;
        ObtainSprite.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, alfaCounter);

        if (timerShow <= 0)
        {
            showObtainSprite = false;
            ObtainSprite.GetComponent<SpriteRenderer>().enabled = false;
        }

    }

    // Update is called once per frame
    void Update()
    {
        if (showObtainSprite)
        {
            ShowObtainSprite();
        }
        
    }
}
