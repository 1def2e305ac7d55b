/*
 * Checks the boss, its weapon, the camera and the pause menu's two buttons. Each test starts on a
 * fresh scene, runs frames and reads HP, positions or the host's state.
 */
using UnityEngine;
using Xunit;

public class LevelTests : GameTest
{
    [Fact]
    public void Boss_turns_to_the_player_walks_up_and_attacks_through_its_controller()
    {
        PlayerStats stats = Level.AddPlayer(0, 1).GetComponent<PlayerStats>();
        GameObject boss = Level.AddBoss(-4);
        // In 32 frames the boss at -4 turns to the player at 0 and walks about half a unit without
        // hitting. Its attacks then cost 3 HP, and 60 frames later 1 more.
        Host.Run(32);
        Assert.Equal(180, boss.transform.eulerAngles.y);
        Assert.InRange(boss.transform.position.x, -3.6f, -3.3f);
        Assert.Equal(5, stats.current_hp_);
        Host.Run(30);
        Assert.Equal(2, stats.current_hp_);
        Host.Run(60);
        Assert.Equal(1, stats.current_hp_);
    }

    [Fact]
    public void BossWeapon_hurts_a_player_in_its_circle_or_box_and_no_one_outside()
    {
        GameObject player = Level.AddPlayer(1.2f, 1);
        PlayerStats stats = player.GetComponent<PlayerStats>();
        BossWeapon weapon = Moved(new GameObject("Weapon"), 0).AddComponent<BossWeapon>();
        weapon.attackRange = 1;
        weapon.attackMask = 1 << Level.PlayerLayer;
        // This frame lets Start run first. At 1.2 BossAttack reaches the player; at 3 only the
        // deadly attack does, costing 3 HP; at 6 neither does.
        Host.Run(1);
        weapon.BossAttack();
        Assert.Equal(4, stats.current_hp_);
        Moved(player, 3);
        weapon.BossAttack();
        Assert.Equal(4, stats.current_hp_);
        weapon.BossDeadlyAttack();
        Assert.Equal(1, stats.current_hp_);
        Moved(player, 6);
        weapon.BossAttack();
        weapon.BossDeadlyAttack();
        Assert.Equal(1, stats.current_hp_);
    }

    [Fact]
    public void CameraMove_follows_its_target_within_minCamPos_and_maxCamPos()
    {
        GameObject target = Moved(new GameObject("Target"), 3, 2);
        CameraMove camera = new GameObject("Camera").AddComponent<CameraMove>();
        camera.follow = target;
        camera.transform.position = new Vector3(0, 0, -10);
        Host.Run(1);
        Assert.Equal("(3.00, -3.87, -10.00)", camera.transform.position.ToString());
        Moved(target, -5);
        Host.Run(1);
        Assert.Equal("(-0.15, -3.87, -10.00)", camera.transform.position.ToString());
    }

    [Fact]
    public void DestroyAudioOnExit_destroys_the_music()
    {
        new GameObject("Music") { tag = "AudioSourcer" };
        GameObject pause = new GameObject("Pause");
        pause.AddComponent<DestroyAudioOnExit>();
        Host.Run(1);
        pause.GetComponent<DestroyAudioOnExit>().destrulle();
        // Destroy takes effect in the host's EndFrame, so one more frame must run before the
        // tagged object is gone.
        Host.Run(1);
        Assert.Null(GameObject.FindWithTag("AudioSourcer"));
    }

    [Fact]
    public void AuxPause_quits_the_application()
    {
        // No frame is needed, since Application.Quit sets HasQuit at once.
        new GameObject("Pause").AddComponent<AuxPause>().QuitGame();
        Assert.True(Host.HasQuit);
    }
}
