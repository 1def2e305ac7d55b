/*
 * Builds the playable level in code: the player with its HP display and death screen, a camera
 * that follows it, the floor, five pickups, an archer and a colossus each on its own patrol
 * ground, the boss, a box, sounds, music and the pause menu. Every object with a collider comes
 * from Body, and its layer decides which masks find it. Components are wired by direct field
 * assignment or through Host.Set, which takes field names paired with values. Build also fills
 * PauseMenu, and later code reaches the menu's components through it.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// The level that a Unity scene would hold, built in code from the game's classes.
public static class Level
{
    public const string Name = "Level";
    /// <summary>
    /// Masks are built as 1 &lt;&lt; layer, so FloorLayer 8 gives 256. The player's ground check
    /// therefore sees only the floor, enemies see only their patrol grounds, and player attacks see
    /// only the boss.
    /// </summary>
    public const int PlayerLayer = 6, BossLayer = 7, FloorLayer = 8, PatrolLayer = 9;
    /// <summary>
    /// Null until Build runs.
    /// </summary>
    public static GameObject PauseMenu;

    public static void Build()
    {
        // The player is made first because the camera needs it as its follow target.
        GameObject player = AddPlayer(0, 1);
        GameObject camera = new GameObject("Camera");
        camera.transform.position = new Vector3(0, 0, -10);
        camera.AddComponent<Camera>();
        camera.AddComponent<CameraMove>().follow = player;
        // Like AddEnemy's grounds, it is centred on its x, so width 80 at x 25 runs from -15 to
        // 65, under both the player at 0 and the boss at 40.
        Body("Floor", 25, 0, 80, 1, FloorLayer);
        string[] items = { "double jump", "heal", "attack", "dash", "next level" };
        // These match items by index and must be at least as long as items. For example, "heal"
        // gets id 1 and x 20.
        float[] places = { 3, 20, 7, 5, 50 };
        for (int id = 0; id < items.Length; id++)
        {
            AddPickUp(id, items[id], places[id]);
        }
        AddArcher(15, 12, 18);
        AddColossus(27, 24, 30);
        AddBoss(40);
        // The target tag must equal the one AddPlayer gives the player.
        Host.Set(Body("Box", 10, 1.5f, 0.5f, 0.5f).AddComponent<CollisionWithTarget>(), "target_", "player");
        AddSounds();
        new GameObject("Music") { tag = "AudioSourcer" }.AddComponent<AudioSource>();
        PauseMenu = new GameObject("PauseMenu");
        PauseMenu.AddComponent<AuxPause>();
        PauseMenu.AddComponent<DestroyAudioOnExit>();
    }

    public static GameObject Body(string name, float x, float y, float width, float height, int layer = 0, bool trigger = false, Transform parent = null)
    {
        // The parent is set before the position, so x and y are world coordinates. Transform's
        // position setter stores the offset from the parent.
        GameObject body = new GameObject(name) { layer = layer };
        body.transform.parent = parent;
        body.transform.position = new Vector3(x, y, 0);
        Collider2D collider = body.AddComponent<Collider2D>();
        collider.size = new Vector2(width, height);
        collider.isTrigger = trigger;
        return body;
    }

    // The player, its HP display and, as a child, the full-screen image that fades.
    public static GameObject AddPlayer(float x, float y)
    {
        GameObject player = Body("Player", x, y, 1, 1, PlayerLayer);
        player.tag = "player";
        player.AddComponent<Rigidbody2D>();
        Animator animator = player.AddComponent<Animator>();
        // The cast makes the value a LayerMask, the field's type, rather than an int.
        Host.Set(player.AddComponent<PlayerMove>(), "ground_mask_", (LayerMask)(1 << FloorLayer));
        player.AddComponent<PlayerAttack>().attackMask = 1 << BossLayer;
        DashPlayer dash = player.AddComponent<DashPlayer>();
        dash.animator = animator;
        dash.dashSpeed = 15;
        dash.startDashTime = 0.2f;
        PlayerStats stats = player.AddComponent<PlayerStats>();
        // One Image per max_hp_, read before Start runs, so the field default of 5 gives five
        // points.
        Image[] points = Enumerable.Range(0, stats.max_hp_).Select(i => new GameObject("HP point").AddComponent<Image>()).ToArray();
        // takeDamage calls ShowHP on this, so it must be set here.
        stats.player_hp_ui_ = Host.Set(new GameObject("HP").AddComponent<PlayerHPUI>(), "hp_images_", points);
        GameObject screen = new GameObject("Screen");
        // As a child, the screen keeps its offset from the player and moves with it.
        screen.transform.parent = player.transform;
        screen.AddComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f, 1);
        // Given this level's own Name, the same name Program registers Build under.
        Host.Set(screen.AddComponent<DeadTransition>(), "new_scene_", Name, "player_stats_", stats, "transition_less_hp_", 0.15f, "transition_delta_", 0.01f, "time_to_reset", 1.0f);
        return player;
    }

    public static PickUpItem AddPickUp(int id, string name, float x)
    {
        GameObject body = Body(name, x, 1, 0.5f, 0.5f, 0, true);
        body.AddComponent<SpriteRenderer>();
        PickUpItem item = body.AddComponent<PickUpItem>();
        item.Identifier = id;
        item.name = name;
        item.ObtainSprite = new GameObject(name + " obtained");
        // Hidden until something enables it.
        item.ObtainSprite.AddComponent<SpriteRenderer>().enabled = false;
        return item;
    }

    // An enemy on its own patrol ground, with its side triggers as children.
    public static GameObject AddEnemy(string name, float x, float from, float to)
    {
        // The ground is centred between from and to with width to - from. Archer 12 to 18 gives
        // centre 15 and width 6. The enemy's ground check sees only PatrolLayer, so it finds
        // ground only over that span.
        Body(name + " ground", (from + to) / 2, 0, to - from, 1, PatrolLayer);
        GameObject enemy = Body(name, x, 1, 1, 1);
        enemy.AddComponent<Rigidbody2D>();
        enemy.AddComponent<Animator>();
        status_machine machine = Host.Set(enemy.AddComponent<status_machine>(), "ground_mask_", (LayerMask)(1 << PatrolLayer));
        Host.Set(enemy.AddComponent<patrol_state>(), "machine_", machine, "seed_range_", new Vector2(0.5f, 1.5f));
        // Each trigger is 5 wide and centred 3 to its side, so the right one spans x+0.5 to x+5.5.
        // As children they move with the enemy.
        Body(name + " right", x + 3, 1, 5, 2, 0, true, enemy.transform).AddComponent<right_collision>();
        Body(name + " left", x - 3, 1, 5, 2, 0, true, enemy.transform).AddComponent<left_collision>();
        return enemy;
    }

    public static GameObject AddArcher(float x, float from, float to)
    {
        GameObject archer = AddEnemy("Archer", x, from, to);
        GameObject arrow = Body("Arrow", x, 1, 0.5f, 0.2f, 0, true);
        arrow.AddComponent<Rigidbody2D>();
        arrow.AddComponent<arrow>();
        Host.Prefab(arrow);
        // GetComponentInChildren finds the side triggers that AddEnemy made as children.
        Host.Set(archer.AddComponent<ranged_attack>(), "machine_", archer.GetComponent<status_machine>(), "target_", "player",
            "right_collision_", archer.GetComponentInChildren<right_collision>(), "left_collision_", archer.GetComponentInChildren<left_collision>(),
            "arrow_prefab_", arrow, "attack_delay_", 1.0f, "shoots_max_in_attack", 3, "arrow_speed_", new Vector2(6, 6), "arrow_timeout_", 2.0f);
        return archer;
    }

    // The colossus's animator plays its attack clip, whose event calls Attack, while "attacking" is set.
    public static GameObject AddColossus(float x, float from, float to)
    {
        GameObject colossus = AddEnemy("Colossus", x, from, to);
        AnimatorState walk = new AnimatorState { name = "Walk" };
        // Setting "attacking" enters Attack, which sends the Attack event on entry. After its
        // 0.5-second length, Attack returns to Walk.
        walk.transitions["attacking"] = new AnimatorState { name = "Attack", clipEvent = "Attack", length = 0.5f, next = walk };
        colossus.GetComponent<Animator>().entryState = walk;
        Host.Set(colossus.AddComponent<colossus_attack>(), "machine_", colossus.GetComponent<status_machine>(), "target_", "player",
            "right_collision_", colossus.GetComponentInChildren<right_collision>(), "left_collision_", colossus.GetComponentInChildren<left_collision>(),
            "impulse_force_", 0.2f, "charge_attack_time_", 1.0f, "recharge_attack_time_", 1.0f, "attackOffset", new Vector3(-1, 0, 0),
            "attackRange", 1.5f, "attack_mask", (LayerMask)(1 << PlayerLayer));
        return colossus;
    }

    // The boss's animator: idle looks at the player, "Walk" goes to it, "Reach" and "Attack1" attack and go back after the clip.
    public static GameObject AddBoss(float x)
    {
        // BossLayer is the layer in the player's attackMask. The "boss" tag is how the boss is
        // found by tag.
        GameObject boss = Body("Boss", x, 1, 2, 2, BossLayer);
        boss.tag = "boss";
        Boss brain = boss.AddComponent<Boss>();
        brain.player_tag = "player";
        brain.detection_distance = 3;
        BossWeapon weapon = boss.AddComponent<BossWeapon>();
        weapon.attackOffset = new Vector3(-1, 0, 0);
        weapon.attackOffset2 = new Vector3(-1, 0, 0);
        weapon.attackRange = 2;
        weapon.attackMask = 1 << PlayerLayer;
        boss.AddComponent<BossHealth>();
        AnimatorState idle = new AnimatorState { name = "Idle", behaviours = new StateMachineBehaviour[] { new LookAtPlayer() } };
        AnimatorState walk = new AnimatorState { name = "Walk", behaviours = new StateMachineBehaviour[] { new GoToPlayer(), new LookAtPlayer() } };
        idle.transitions["Walk"] = walk;
        // Both attack states go back to idle, not walk, after their 1-second length.
        idle.transitions["Attack1"] = BossAttackState("BossAttack", idle);
        walk.transitions["Reach"] = BossAttackState("BossDeadlyAttack", idle);
        boss.AddComponent<Animator>().entryState = idle;
        return boss;
    }

    /// <summary>
    /// The state's name and its clip event are the same string.
    /// </summary>
    private static AnimatorState BossAttackState(string clipEvent, AnimatorState back) =>
        new AnimatorState { name = clipEvent, behaviours = new StateMachineBehaviour[] { new BossAttack() }, clipEvent = clipEvent, length = 1, next = back };

    // The clips are missing art: blank placeholders of their names.
    public static void AddSounds()
    {
        GameObject sounds = new GameObject("Sounds");
        sounds.AddComponent<AudioSource>();
        // Sounds.PlaySounds picks clips by these names.
        Host.Set(sounds.AddComponent<Sounds>(), "clips_", new[] { "dash", "olvido", "encuentro" }.Select(n => new AudioClip { name = n }).ToArray());
    }
}
