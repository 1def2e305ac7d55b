/*
 * Holds the player's HP, which Start sets to max_hp_. takeDamage subtracts, sets TookDamage and
 * redraws player_hp_ui_, which must be assigned.
 */
using UnityEngine;

public class PlayerStats : MonoBehaviour
{
    public int max_hp_ = 5;
    public int current_hp_;
    public PlayerHPUI player_hp_ui_;
    public bool TookDamage;

    // Start is called before the first frame update
    void Start()
    {
        current_hp_ = max_hp_;
    }

    public void takeDamage(int damage)
    {
        current_hp_ -= damage;
        TookDamage = true;
        player_hp_ui_.ShowHP(current_hp_);
    }
}
