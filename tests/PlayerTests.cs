/*
 * Checks the player's movement, attack, damage, dash, death screen, pick-ups and contact damage.
 * Each test starts with a player of 5 HP at x = 0 and a PlayerHPUI showing five Image points. One
 * frame has already run, so every Start has happened, and keys are held for the length of each
 * Host.Run call.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PlayerTests : GameTest
{
    private readonly GameObject player_;
    private readonly PlayerStats stats_;
    private readonly Image[] points_;

    public PlayerTests()
    {
        player_ = Level.AddPlayer(0, 1);
        points_ = Enumerable.Range(0, 5).Select(i => new GameObject().AddComponent<Image>()).ToArray();
        stats_ = player_.GetComponent<PlayerStats>();
        // hp_images_ is private, so Host.Set fills it by reflection before that first frame.
        stats_.player_hp_ui_ = Host.Set(new GameObject().AddComponent<PlayerHPUI>(), "hp_images_", points_);
        Host.Run(1);
    }

    [Fact]
    public void PlayerMove_walks_with_the_axis_and_jumps_SaltosMaximos_times_before_ground_again()
    {
        Rigidbody2D body = player_.GetComponent<Rigidbody2D>();
        Host.Run(10, KeyCode.RightArrow);
        Assert.Equal(0.9, player_.transform.position.x, 3);
        // Input.GetKeyDown compares a frame's keys with those of the frame before, so each Space
        // run that follows a run without Space is one press. With the default SaltosMaximos the
        // second press leaves 5.6; with SaltosMaximos set to 2 it gives 8.
        Host.Run(1, KeyCode.Space);
        Host.Run(5);
        Host.Run(1, KeyCode.Space);
        Assert.Equal(5.6, body.velocity.y, 3);
        Host.Run(100);
        Assert.InRange(player_.transform.position.y, 0.9f, 1.1f);
        player_.GetComponent<PlayerMove>().SaltosMaximos = 2;
        Host.Run(1, KeyCode.Space);
        Host.Run(5);
        Host.Run(1, KeyCode.Space);
        Assert.Equal(8, body.velocity.y);
    }

    [Fact]
    public void PlayerAttack_is_refused_before_playerCanAttack_and_hurts_a_boss_in_range_after()
    {
        BossHealth boss = Level.AddBoss(1.5f).GetComponent<BossHealth>();
        Host.Run(1, KeyCode.X);
        Assert.Equal(1000, boss.boss_health_);
        player_.GetComponent<PlayerAttack>().playerCanAttack = true;
        // The previous frame held X, so X on the very next frame would not be a new press; this
        // empty frame clears it. The hit then takes 50 of the boss's 1000.
        Host.Run(1);
        Host.Run(1, KeyCode.X);
        Assert.Equal(950, boss.boss_health_);
        Assert.True(player_.GetComponent<Animator>().GetBool("attack"));
    }

    [Fact]
    public void takeDamage_lowers_HP_sets_TookDamage_and_shows_the_loss_and_RestoreHP_shows_it_all()
    {
        stats_.takeDamage(2);
        Assert.Equal(3, stats_.current_hp_);
        Assert.True(stats_.TookDamage);
        Assert.Equal(new[] { true, true, true, false, false }, points_.Select(p => p.enabled));
        stats_.player_hp_ui_.RestoreHP();
        Assert.All(points_, p => Assert.True(p.enabled));
    }

    [Fact]
    public void DashPlayer_dashes_only_after_DashActive_the_held_way_and_stops_after_startDashTime()
    {
        Rigidbody2D body = player_.GetComponent<Rigidbody2D>();
        Host.Run(1, KeyCode.RightArrow, KeyCode.LeftShift);
        Assert.Equal(5, body.velocity.x);
        player_.GetComponent<DashPlayer>().DashActive = true;
        // Before DashActive, Shift only walks at 5. These 11 frames without Shift make the next
        // Shift a new press, which dashes at 20. A second press during the dash keeps 20, and the
        // walking 5 returns once the dash ends.
        Host.Run(11, KeyCode.RightArrow);
        Host.Run(1, KeyCode.RightArrow, KeyCode.LeftShift);
        Assert.Equal(20, body.velocity.x);
        Assert.True(player_.GetComponent<Animator>().GetBool("dash"));
        Assert.Contains("AudioSource plays dash", said.ToString());
        Host.Run(3, KeyCode.RightArrow);
        Host.Run(1, KeyCode.RightArrow, KeyCode.LeftShift);
        Assert.Equal(20, body.velocity.x);
        Host.Run(12, KeyCode.RightArrow);
        Assert.Equal(5, body.velocity.x);
        Assert.False(player_.GetComponent<Animator>().GetBool("dash"));
    }

    [Fact]
    public void DeadTransition_fades_in_greys_on_damage_clears_and_at_0_HP_fades_out_and_reloads()
    {
        Image screen = player_.GetComponentInChildren<Image>();
        Assert.Equal(0.99, screen.color.a, 3);
        Host.Run(100);
        Assert.Equal(0, screen.color.a);
        stats_.takeDamage(1);
        Host.Run(1);
        Assert.Equal(0.15, screen.color.a, 3);
        player_.GetComponentInChildren<DeadTransition>().AddHPmoregrey();
        Assert.Equal(0, screen.color.a);
        stats_.takeDamage(4);
        Host.Run(100);
        Assert.True(screen.color.a > 0.99);
        // Splitting the output on "plays olvido" gives one piece more than the number of plays, so
        // Single asserts the sound played once. The reload prints the scene by name at a frame's
        // end and clears the scene's objects, so no player is left.
        Assert.Single(said.ToString().Split("plays olvido").Skip(1));
        Host.Run(50);
        Assert.Contains("Loaded scene Level", said.ToString());
        Assert.Null(GameObject.FindWithTag("player"));
    }

    [Fact]
    public void PickUpItem_gives_its_upgrade_to_the_player_only_and_shows_its_obtain_sprite_for_4_s()
    {
        PickUpItem[] items = Enumerable.Range(0, 5).Select(id => Level.AddPickUp(id, "item " + id, 3 * id + 3)).ToArray();
        // Other is a body at x = 3 but not the player, so it must leave the first item shown.
        Moved(Level.Body("Other", 0, 1, 1, 1), 3).AddComponent<Rigidbody2D>();
        Host.Run(100);
        Assert.True(items[0].GetComponent<SpriteRenderer>().enabled);
        stats_.takeDamage(2);
        Host.Run(1);
        // Each Moved and single frame starts a new contact with one item. The four upgrades
        // restore the 2 HP lost, show every point, clear the grey screen, and enable two jumps,
        // attacking and dashing.
        foreach (PickUpItem item in items.Take(4))
        {
            Moved(player_, item.transform.position.x);
            Host.Run(1);
        }
        SpriteRenderer shown = items[0].ObtainSprite.GetComponent<SpriteRenderer>();
        Assert.False(items[0].GetComponent<SpriteRenderer>().enabled);
        Assert.True(shown.color.a > 0);
        Assert.Equal(2, player_.GetComponent<PlayerMove>().SaltosMaximos);
        Assert.Equal(5, stats_.current_hp_);
        Assert.All(points_, p => Assert.True(p.enabled));
        Assert.Equal(0, player_.GetComponentInChildren<Image>().color.a);
        Assert.True(player_.GetComponent<PlayerAttack>().playerCanAttack);
        Assert.True(player_.GetComponent<DashPlayer>().DashActive);
        stats_.takeDamage(1);
        Moved(player_, items[1].transform.position.x);
        // Back on item 1 after losing 1 HP, the player gets nothing back, so an item gives its
        // upgrade once.
        Host.Run(1);
        Assert.Equal(4, stats_.current_hp_);
        Host.Run(200);
        Assert.False(shown.enabled);
        Moved(player_, items[4].transform.position.x);
        Host.Run(1);
        Assert.Contains("AudioSource plays encuentro", said.ToString());
        // The host prints the build index when a loaded scene has no name, as for index 1 when no
        // scenes are registered.
        Assert.Contains("Loaded scene 1", said.ToString());
    }

    [Fact]
    public void CollisionWithTarget_costs_its_target_1_HP_and_no_one_else()
    {
        // Box has no body, but the player's body and Other's body let the host report both
        // contacts, and only the tag set in target_ loses HP.
        Host.Set(Level.Body("Box", 0, 1, 0.5f, 0.5f).AddComponent<CollisionWithTarget>(), "target_", "player");
        GameObject other = Level.Body("Other", 0, 1, 1, 1);
        other.AddComponent<Rigidbody2D>();
        PlayerStats others = other.AddComponent<PlayerStats>();
        Host.Run(1);
        Assert.Equal(4, stats_.current_hp_);
        Assert.Equal(5, others.current_hp_);
    }
}
