/*
 * Checks the enemies in a scene that holds a floor and one player of 5 HP. The player is built by
 * Level.AddPlayer(100, 1) and is moved within reach only when a test calls Moved. Each test runs
 * counted frames between moves, so every expected position, y angle, state or current_hp_ depends
 * on those counts.
 */
using UnityEngine;
using Xunit;

public class EnemyTests : GameTest
{
    private readonly GameObject player_;
    private PlayerStats Stats => player_.GetComponent<PlayerStats>();

    public EnemyTests()
    {
        player_ = Level.AddPlayer(100, 1);
    }

    [Fact]
    public void patrol_state_walks_its_ground_and_turns_at_both_edges()
    {
        GameObject enemy = Level.AddEnemy("Walker", 0, -2, 2);
        Host.Set(enemy.GetComponent<patrol_state>(), "seed_range_", new Vector2(3, 3));
        // Both extremes start at 0. The expected ±1.5 fits status_machine's default ground check:
        // a circle of radius 0.1 set 0.6 ahead loses ground that ends at ±2 once the enemy passes
        // 2 - 0.6 + 0.1 = 1.5.
        float lowest = 0, highest = 0;
        for (int i = 0; i < 320; i++)
        {
            Host.Run(1);
            lowest = System.Math.Min(lowest, enemy.transform.position.x);
            highest = System.Math.Max(highest, enemy.transform.position.x);
        }
        Assert.InRange(highest, 1.4f, 1.6f);
        Assert.InRange(lowest, -1.6f, -1.4f);
    }

    [Theory]
    [InlineData(2, 180)]
    [InlineData(-2, 0)]
    public void colossus_attack_turns_to_its_target_charges_hits_and_goes_back_to_patrol(float side, float facing)
    {
        GameObject colossus = Level.AddColossus(0, -10, 10);
        // side puts the player 2 to the right or left. facing is the y angle status_machine sets
        // when moving that way.
        Moved(player_, side);
        Host.Run(10);
        Assert.Equal(facing, colossus.transform.eulerAngles.y);
        Assert.Equal(0, colossus.transform.position.x);
        Host.Run(45);
        Assert.True(colossus.transform.position.x * side > 0);
        Assert.Equal(4, Stats.current_hp_);
        Moved(player_, 100);
        Host.Run(60);
        Assert.Equal(status_machine.EnemyState.patrol, colossus.GetComponent<status_machine>().CurrentStatus);
    }

    [Fact]
    public void ranged_attack_shoots_its_arrows_at_the_target_attack_delay_apart_then_patrols()
    {
        GameObject archer = Level.AddArcher(0, -10, 10);
        Moved(player_, -3);
        // Hits are checked at frames 40, 90 and 170 for 4, 3 and 2 HP, and the archer must be back
        // on patrol 30 frames after the player leaves.
        Host.Run(40);
        Assert.Equal(4, Stats.current_hp_);
        Host.Run(50);
        Assert.Equal(3, Stats.current_hp_);
        Host.Run(50);
        Moved(player_, 100);
        Host.Run(30);
        Assert.Equal(2, Stats.current_hp_);
        Assert.Equal(status_machine.EnemyState.patrol, archer.GetComponent<status_machine>().CurrentStatus);
    }

    [Fact]
    public void arrow_flies_Dir_at_Speed_hurts_only_its_Target_and_is_destroyed_or_times_out()
    {
        arrow hit = Arrow("hit", 0, Vector2.right);
        arrow miss = Arrow("miss", 0, Vector2.left);
        // Other has no Rigidbody2D, but the miss arrow's body is enough for the host to report
        // their contact, so the arrow meets a non-target.
        Moved(Level.Body("Other", -2, 1, 1, 1), -2).tag = "enemy";
        Moved(player_, 3);
        Host.Run(10);
        // Going from 0 to 1 in 10 frames is 0.1 a frame, at a Speed x of 5.
        Assert.Equal(1, hit.transform.position.x, 3);
        Host.Run(30);
        Assert.Equal(4, Stats.current_hp_);
        Assert.Null(GameObject.FindWithTag("hit"));
        Assert.NotNull(GameObject.FindWithTag("miss"));
        Host.Run(15);
        Assert.Null(GameObject.FindWithTag("miss"));
    }

    private static arrow Arrow(string tag, float x, Vector2 dir)
    {
        GameObject body = Level.Body("Arrow", x, 1, 0.5f, 0.2f, 0, true);
        body.tag = tag;
        body.AddComponent<Rigidbody2D>();
        arrow shot = body.AddComponent<arrow>();
        shot.Dir = dir;
        shot.Speed = new Vector2(5, 5);
        shot.TimeOut = 1;
        shot.Target = "player";
        return shot;
    }

    [Fact]
    public void side_triggers_follow_only_their_target_tag()
    {
        right_collision right = Level.Body("Right", 0, 1, 2, 2, 0, true).AddComponent<right_collision>();
        left_collision left = Level.Body("Left", 10, 1, 2, 2, 0, true).AddComponent<left_collision>();
        right.Target = left.Target = "player";
        Level.Body("Other", 0, 1, 1, 1).AddComponent<Rigidbody2D>();
        Host.Run(1);
        // Other overlaps the right trigger and has a body, but it has no player tag, so the flag
        // stays false.
        Assert.False(right.IsTargetOnRight);
        Moved(player_, 0);
        Host.Run(1);
        Assert.True(right.IsTargetOnRight);
        Assert.Same(player_.transform, right.Target_TR);
        Moved(player_, 10);
        Host.Run(1);
        Assert.False(right.IsTargetOnRight);
        Assert.True(left.IsTargetOnLeft);
        Assert.Same(player_.transform, left.Target_TR);
    }
}
