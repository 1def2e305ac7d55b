/*
 * Shows HP as enabled images. For hp 3 of 5, images 0 to 2 show and 3 to 4 hide. RestoreHP shows
 * all of them.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerHPUI : MonoBehaviour
{
    [SerializeField]
    private Image[] hp_images_;

    public void ShowHP(int hp)
    {
        for (int i = 0; i < hp_images_.Length; i++)
        {
            hp_images_[i].enabled = i < hp;
        }
    }

    public void RestoreHP()
    {
        ShowHP(hp_images_.Length);
    }
}
