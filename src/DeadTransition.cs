/*
 * Drives a full-screen Image's alpha. When the scene starts it fades from opaque to clear, then
 * each hit reported through PlayerStats.TookDamage darkens it by one step. Once the player's HP
 * reaches zero or GameTransition is called, it fades back to opaque, waits time_to_reset seconds
 * and loads new_scene_. opacity_ and color_.a are kept in step and pushed to the image after each
 * change.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class DeadTransition : MonoBehaviour
{
    [SerializeField]
    private string new_scene_ = "";

    private Image image_;
    private Color color_;
    private float opacity_;
    private bool change_opacity_;
    private bool start_scene_;
    [SerializeField]
    private float time_to_reset;
    [SerializeField]
    private float counter_reset;
    [SerializeField]
    private PlayerStats player_stats_;
    [SerializeField]
    private float transition_less_hp_;
    [SerializeField]
    private float transition_delta_;

    // Start is called before the first frame update
    void Start()
    {
        image_ = GetComponent<Image>();

        color_ = image_.color;
        opacity_ = 1.0f;
    }

    public void GameTransition()
    {
        // The flag is only read after the opening fade has finished, so an earlier call takes
        // effect once start_scene_ is set.
        change_opacity_ = true;
    }

    public void LostHPmoregrey()
    {
        color_.a += transition_less_hp_;
        opacity_ += transition_less_hp_;
        image_.color = color_;
    }

    public void AddHPmoregrey()
    {
        color_.a = 0.0f;
        // Also resets opacity_, so the next hit adds transition_less_hp_ starting from zero.
        opacity_ = 0.0f;
        image_.color = color_;
    }

    // Update is called once per frame
    void Update()
    {
        if (!start_scene_)
        {
            // This is a per-frame step that is not scaled by time: with transition_delta_ 0.02 the
            // fade from 1 to 0 takes 50 frames.
            opacity_ -= transition_delta_;
            color_.a = opacity_;
            image_.color = color_;
            if(opacity_ <= 0)
            {
                start_scene_= true;
                opacity_ = 0;
                color_.a = opacity_;
                image_.color = color_;
            }
        }
        else
        {
            if (player_stats_.TookDamage)
            {
                LostHPmoregrey();
                // Clearing the flag here means each reported hit adds only one step.
                player_stats_.TookDamage = false;
            }
            if (player_stats_.current_hp_ <= 0 && !change_opacity_)
            {
                {
                    change_opacity_ = true;
                    color_.a = opacity_;
                    Sounds.PlaySounds("olvido");
                }

            }

            if (opacity_ < 1.0f && change_opacity_)
            {
                opacity_ += transition_delta_;
                color_.a = opacity_;
                image_.color = color_;
            }

            // opacity_ can pass 1 by up to one step, so the check uses >= rather than ==.
            if (opacity_ >= 1.0f && change_opacity_)
            {
                counter_reset += Time.deltaTime;
                if (counter_reset >= time_to_reset)
                {
                    color_.a = 0.0f;
                    image_.color = color_;
                    SceneManager.LoadScene(new_scene_);

                }
            }
        }

        
    }
}
