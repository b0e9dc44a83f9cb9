// Player control, stands' attacks, damage, health and death, and items.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using States = InputManager.ButtonStates;

/// <summary>
/// Each test drives a running level through the shared GameTest helpers: Host.Hold sets which keys
/// are down, Frames and Host.Run advance time, and asserts read component state between steps.
/// </summary>
public class PlayerTests : GameTest
{
    /// <summary>
    /// Holds the keys for the given number of frames, then holds nothing for one more frame so the
    /// button has passed its release step before the caller goes on; with frames at 0, as used
    /// below, no frame runs between holding and releasing.
    /// </summary>
    static void Press(string key, int frames = 1)
    {
        Host.Hold(key);
        Frames(frames);
        Host.Hold();
        Frames(1);
    }

    /// <summary>
    /// Moves the player and zeroes its Rigidbody2D velocity so momentum from an earlier jump or
    /// dash does not carry over, then runs one frame before the caller asserts.
    /// </summary>
    static void Place(PlayerControl player, float x, float y)
    {
        player.transform.position = new Vector2(x, y);
        player.GetComponent<Rigidbody2D>().velocity = new Vector2();
        Frames(1);
    }

    [Fact]
    public void ButtonsGoDownPressedUpAndOffFromKeysAndTouch()
    {
        // Touch path: PointerEnter reports ButtonDown at once, before any frame runs, and one
        // frame later it becomes ButtonPressed; PointerExit gives ButtonUp at once and Off a frame
        // later.
        StartLevel(0);
        InputManager input = Find<InputManager>();
        input.PointerEnter("BtnA");
        Assert.Equal(States.ButtonDown, input.AButton);
        Frames(1);
        Assert.Equal(States.ButtonPressed, input.AButton);
        input.PointerExit("BtnA");
        Assert.Equal(States.ButtonUp, input.AButton);
        Frames(1);
        Assert.Equal(States.Off, input.AButton);

        // Left is held a frame before B is added, so by the time of the asserts both have moved
        // past their down step to ButtonPressed.
        Host.Hold("Left");
        Frames(1);
        Host.Hold("B", "Left");
        Frames(1);
        Assert.Equal(States.ButtonPressed, input.BButton);
        Assert.Equal(States.ButtonPressed, input.ArrowLeft);
        // Only checked after a frame, so this shows both keys back at Off without looking at the
        // ButtonUp step in between.
        Host.Hold();
        Frames(1);
        Assert.Equal(new[] { States.Off, States.Off }, new[] { input.BButton, input.ArrowLeft });

        // a direction pressed with a button goes down too, and neither stops the other; seen mid-frame
        List<States> seen = new List<States>();
        // Samples Left, Up, A and B in that order once per frame, so seen grows by four entries
        // per frame and the expected array below reads in groups of four.
        IEnumerator Watch()
        {
            while (true)
            {
                seen.AddRange(new[] { input.ArrowLeft, input.ArrowUp, input.AButton, input.BButton });
                yield return null;
            }
        }
        // StartCoroutine runs Watch up to its first yield straight away, so the first four entries
        // are taken before any key is held.
        input.StartCoroutine(Watch());
        Host.Hold("Left", "A");
        Frames(1);
        Host.Hold("Up", "B");
        Frames(1);
        // Groups: start, all Off; after Left and A for a frame, Left and A are ButtonDown; after
        // switching to Up and B, Left and A are ButtonUp while Up and B are ButtonDown, so
        // releasing one key never delays another.
        Assert.Equal(new[] { States.Off, States.Off, States.Off, States.Off,
            States.ButtonDown, States.Off, States.ButtonDown, States.Off,
            States.ButtonUp, States.ButtonDown, States.ButtonUp, States.ButtonDown }, seen);
    }

    [Fact]
    public void ThePlayerMovesTurnsJumpsAttacksAndCastsAsTheButtonsSay()
    {
        PlayerControl player = StartLevel(0);
        Rigidbody2D body = player.GetComponent<Rigidbody2D>();
        Animator animator = player.GetComponent<Animator>();
        Animator stand = player.playerStand.GetComponent<Animator>();
        PlayerMP mp = player.playerMP;

        // Thirty frames of Right take the player into x 6 to 7 and leave it facing right.
        Host.Hold("Right");
        Frames(30);
        Assert.InRange(player.transform.position.x, 6f, 7f);
        Assert.True(player.isFacingRight);
        // A zero-frame tap of Left, then holding it: two frames later the player faces left, and a
        // rotation y of 1 is the quaternion for a half turn about the y axis.
        Press("Left", 0);
        Host.Hold("Left");
        Frames(2);
        Assert.False(player.isFacingRight);
        Assert.Equal(1f, player.transform.rotation.y, 3);
        Assert.Equal(-8f, body.velocity.x);
        // Two frames after release the horizontal speed is 0, so walking leaves no slide.
        Host.Hold();
        Frames(2);
        Assert.Equal(0f, body.velocity.x);

        // a grounded jump, cut short on release; then one air jump for MP, and no second
        Host.Hold("A");
        Frames(1);
        // The first frame of A sets y velocity to 20; releasing on the next frame cuts it to 5.
        Assert.Equal(20f, body.velocity.y);
        Host.Hold();
        Frames(1);
        Assert.Equal(5f, body.velocity.y);
        // After thirty frames in the air a second press gives the smaller 10, and MP lands in 80
        // to 82, the width of 2 leaving room for one regeneration tick.
        Frames(30);
        Host.Hold("A");
        Frames(1);
        Assert.Equal(10f, body.velocity.y);
        Host.Hold();
        Frames(1);
        Assert.InRange(mp.CurrentMP, 80, 82);
        // The player's and the stand's animators both get JumpJump, so the two stay in step.
        Assert.True(animator.GetBool("JumpJump") && stand.GetBool("JumpJump"));
        // After the air jump is used, vertical speed is zeroed and A pressed again; it stays 0, so
        // only one air jump is allowed.
        Host.Run(0.6f, Dt);
        body.velocity = new Vector2();
        Press("A");
        Assert.Equal(0f, body.velocity.y);

        // grace jump: just off the ground, no MP
        Place(player, 2.5f, 7f);
        Place(player, 2.5f, 9f);
        mp.CurrentMP = 50;
        Host.Hold("A");
        Frames(1);
        Assert.Equal(20f, body.velocity.y);
        Assert.InRange(mp.CurrentMP, 50, 52);

        // attacks by B: ground, cooldown, moving, air, and not without MP
        Host.Hold();
        Place(player, 2.5f, 7f);
        mp.CurrentMP = 100;
        // A grounded attack takes about 10 MP, from 100 down to 90 to 92.
        Press("B");
        Assert.True(animator.GetBool("Attack") && stand.GetBool("Attack"));
        Assert.InRange(mp.CurrentMP, 90, 92);
        int left = mp.CurrentMP;
        // A second press during the cooldown costs nothing: MP stays within one regeneration tick
        // of what was left.
        Press("B");
        Assert.InRange(mp.CurrentMP, left, left + 2);
        Host.Run(0.4f, Dt);
        mp.CurrentMP = 100;
        // Right is held two frames before B is added so the player is moving when B goes down,
        // which picks MoveAttack at about 15 MP.
        Host.Hold("Right");
        Frames(2);
        Host.Hold("Right", "B");
        Frames(1);
        Assert.True(stand.GetBool("MoveAttack"));
        Assert.InRange(mp.CurrentMP, 85, 87);
        Host.Hold();
        Host.Run(0.5f, Dt);
        // Lifted to y 9 and left to fall for 12 frames so the player is airborne when B is
        // pressed, which picks JumpAttack.
        Place(player, 2.5f, 9f);
        Frames(12);
        mp.CurrentMP = 100;
        Press("B");
        Assert.True(stand.GetBool("JumpAttack"));
        Assert.InRange(mp.CurrentMP, 85, 87);
        Host.Run(0.5f, Dt);
        // With only 5 MP the attack is refused; the trigger is reset first so a JumpAttack left
        // over from the attack above cannot pass the assert, and the MP slider blinks instead.
        mp.CurrentMP = 5;
        stand.ResetTrigger("JumpAttack");
        Press("B");
        Assert.False(stand.GetBool("JumpAttack"));
        Assert.True(mp.mpSlider.animator.GetBool("Blink"));

        // MP regenerates 2 each 0.2 s
        mp.CurrentMP = 50;
        // In one second five ticks of 2 take 50 to 60; the range of 58 to 62 allows one tick more
        // or less from frame timing.
        Host.Run(1f, Dt);
        Assert.InRange(mp.CurrentMP, 58, 62);

        // spell by C needs 100 SP, then drains SP until it is spent
        PlayerSP sp = player.playerSP;
        // SP is not set here, so the first spell relies on the bar being full at level start;
        // after one second of draining it sits between 40 and 60.
        Press("C");
        Assert.True(animator.GetBool("Spell"));
        Host.Run(1f, Dt);
        Assert.InRange(sp.CurrentSP, 40, 60);
        // Spell is reset so the refusal is seen on the next press: with SP below full no Spell
        // trigger is set and the SP slider blinks.
        animator.ResetTrigger("Spell");
        Press("C");
        Assert.False(animator.GetBool("Spell"));
        Assert.True(sp.spSlider.animator.GetBool("Blink"));
        // After two more seconds the drain has stopped; from there SP rises by 4 to 6 in one
        // second.
        Host.Run(2f, Dt);
        int spent = sp.CurrentSP;
        Host.Run(1f, Dt);
        Assert.InRange(sp.CurrentSP, spent + 4, spent + 6);

        // dash, and the spell state that takes control away
        player.StartDash(0.2f, 16f);
        Frames(2);
        Assert.Equal(16f, body.velocity.x);
        // The PlayerSpell state behaviour is called directly with a default AnimatorStateInfo:
        // entering the state takes control away and leaving it gives control back.
        new PlayerSpell().OnStateEnter(animator, new AnimatorStateInfo(), 0);
        Assert.False(player.control);
        new PlayerSpell().OnStateExit(animator, new AnimatorStateInfo(), 0);
        Assert.True(player.control);
    }

    [Fact]
    public void StandsClearTheirHitListsShootAndSummonTowardTheFacing()
    {
        PlayerControl player = StartLevel(0);
        // An AITurret starts with 100 HP, shown by a 12 damage hit leaving 88 in the damage test
        // below.
        AI enemy = Arena.Spawn(typeof(AITurret), new Vector2(4f, 7f), player.transform.position);
        StandStarP star = (StandStarP)player.playerStand;
        // With the attack damager active for six frames the turret takes 10 once, not six times;
        // AnimAttack clears the damager's hit list, so the next frame hits again for 80.
        star.damagerAttack.gameObject.SetActive(true);
        Frames(6);
        Assert.Equal(90, enemy.CurrentHP);
        star.gameObject.SendMessage("AnimAttack");
        Frames(1);
        Assert.Equal(80, enemy.CurrentHP);
        star.damagerAttack.gameObject.SetActive(false);

        // Turning left first shows the spell bullet is fired with negative x velocity, in the
        // player's facing.
        Host.Hold("Left");
        Frames(2);
        Host.Hold();
        player.playerStand.SetTriggerSpell(player.isFacingRight);
        star.gameObject.SendMessage("AnimSpell0");
        Assert.True(GameObject.Find("Bullet(Clone)").GetComponent<Rigidbody2D>().velocity.x < 0f);
        star.gameObject.SendMessage("AnimJumpJumpArt");
        Assert.NotNull(GameObject.Find("JJArt(Clone)"));

        // StartLevel with second argument 1 yields a StandSilverC stand, as the cast shows.
        player = StartLevel(0, 1);
        StandSilverC silver = (StandSilverC)player.playerStand;
        player.playerStand.SetTriggerMoveAttack(true);
        silver.gameObject.SendMessage("AnimMoveAttack1");
        // The summoned stand moves at 22 in x; AnimClearSummonStand destroys it, which Unity
        // finishes at the end of the frame, and == null is used because Unity's overloaded
        // equality reports destroyed objects as null while Assert.Null would not.
        GameObject summoned = GameObject.Find("SilverCMoveAttack(Clone)");
        Assert.Equal(22f, summoned.GetComponent<Rigidbody2D>().velocity.x);
        silver.gameObject.SendMessage("AnimClearSummonStand");
        Frames(1);
        Assert.True(summoned == null);
        // AnimSpell sets the animator float State to 1; twenty seconds later it is back to 0.
        silver.gameObject.SendMessage("AnimSpell");
        Assert.Equal(1f, silver.GetComponent<Animator>().GetFloat("State"));
        silver.gameObject.SendMessage("AnimJumpJump");
        Assert.NotNull(GameObject.Find("SilverCJJ1(Clone)"));
        // AnimJumpAttack0 pushes the player itself at 32 in x.
        silver.gameObject.SendMessage("AnimJumpAttack0");
        Frames(1);
        Assert.Equal(32f, player.GetComponent<Rigidbody2D>().velocity.x);
        Host.Run(20f, Dt);
        Assert.Equal(0f, silver.GetComponent<Animator>().GetFloat("State"));

        player = StartLevel(0, 2);
        StandHGreen green = (StandHGreen)player.playerStand;
        player.playerStand.SetTriggerAttack(true);
        // AnimAttack(5) spawns no bullet while AnimAttack(1) spawns one moving upward.
        green.AnimAttack(5);
        Assert.Null(GameObject.Find("Bullet(Clone)"));
        green.AnimAttack(1);
        Assert.True(GameObject.Find("Bullet(Clone)").GetComponent<Rigidbody2D>().velocity.y > 0f);
        green.AnimSpell();
        // The spell web is placed at the camera's x, not the player's.
        Assert.Equal(Find<CameraController>().transform.position.x, GameObject.Find("HGreenSpellWeb(Clone)").transform.position.x);
        green.AnimJumpJump();
        Assert.NotNull(GameObject.Find("HGreenJJArt(Clone)"));
    }

    [Fact]
    public void SilverCsJumpJumpStandAttacksWhatItSees()
    {
        PlayerControl player = StartLevel(0);
        AI enemy = Arena.Spawn(typeof(AITurret), new Vector2(8f, 7f), player.transform.position);
        // Built while inactive because Unity delays Awake and OnEnable of components added to an
        // inactive object until it is activated, so the fields below are set before the component
        // first runs.
        GameObject go = new GameObject("SilverCJJ");
        go.SetActive(false);
        go.transform.position = new Vector2(2.5f, 7f);
        go.AddComponent<Animator>();
        StandSilverCJJ jj = go.AddComponent<StandSilverCJJ>();
        jj.TargetLayerMask = 1 << LayerMask.NameToLayer("Player2");
        // One ray at angle 0 reaching 10 units from x 2.5 covers the turret at x 8 on the Player2
        // layer.
        jj.RaycastList = new RaycastList[] { new RaycastList { InitAngle = 0, RaycastAccurate = 3, Distance = 10f } };
        jj.effect = Scenes.Obj("Effect", Scenes.Prefabs(null));
        jj.effectTransform = go.transform;
        go.SetActive(true);
        Frames(2);
        Assert.True(go.GetComponent<Animator>().GetBool("Attack"));
        go.SendMessage("AnimEffect");
        Assert.NotNull(GameObject.Find("Effect(Clone)"));
    }

    /// <summary>
    /// Builds an inactive Damager with a 1 by 1 box that hits only the named layer; the caller sets
    /// any extra flags and then activates it.
    /// </summary>
    static Damager Hit(Vector2 at, string layer, int damage)
    {
        GameObject go = new GameObject("Hit");
        go.SetActive(false);
        go.transform.position = at;
        go.AddComponent<Animator>();
        go.AddComponent<Rigidbody2D>();
        Damager damager = go.AddComponent<Damager>();
        damager.damage = damage;
        damager.size = new Vector2(1f, 1f);
        damager.Layers = 1 << LayerMask.NameToLayer(layer);
        return damager;
    }

    [Fact]
    public void DamageFollowsShieldsFacingAndInvulnerabilityWithFloatNumbersAndSliders()
    {
        PlayerControl player = StartLevel(0);
        AI enemy = Arena.Spawn(typeof(AITurret), new Vector2(6f, 7f), player.transform.position);
        // Placed on the turret and hitting it for 12: after one frame HP is 88, the damager
        // disables itself after the hit, and thenAnimDeath sets Death on its own animator.
        Damager hit = Hit(new Vector2(6f, 7f), "Player2", 12);
        hit.thenAnimDeath = true;
        hit.gameObject.SetActive(true);
        Frames(1);
        Assert.Equal(88, enemy.CurrentHP);
        Assert.False(hit.enabled);
        Assert.True(hit.GetComponent<Animator>().GetBool("Death"));
        FloatNumber number = GameObject.Find("FloatNumber(Clone)").GetComponent<FloatNumber>();
        // The float number shows 12 least significant digit first, 2 then 1, with the third slot
        // hidden, and rises at 5.
        Assert.Equal(new[] { "damage[2]", "damage[1]" }, new[] { number.images[0].sprite.name, number.images[1].sprite.name });
        Assert.False(number.images[2].gameObject.activeSelf);
        Assert.Equal(5f, number.GetComponent<Rigidbody2D>().velocity.y);

        // A full shield blocks all damage; with only facingShield and the turret at x 6 facing
        // right, a hit from x 9 in front is blocked and one from x 3 behind lands.
        enemy.shield = true;
        enemy.Damage(10, new Vector2(0f, 7f));
        Assert.Equal(88, enemy.CurrentHP);
        enemy.shield = false;
        enemy.facingShield = true;
        enemy.isFacingRight = true;
        enemy.Damage(10, new Vector2(9f, 7f));
        Assert.Equal(88, enemy.CurrentHP);
        enemy.Damage(10, new Vector2(3f, 7f));
        Assert.Equal(78, enemy.CurrentHP);
        // Dot goes past the shields: 78 minus 8 is 70, and the HP slider fill width is checked as
        // an exact value.
        enemy.Dot(8);
        Assert.Equal(70, enemy.CurrentHP);
        Assert.Equal(35f, enemy.hpSlider.fill[0].sizeDelta.x);

        // the player: hurt, then invulnerable and out of control for a while
        player.Damage(5, new Vector2(0f, 7f));
        Assert.Equal(95, player.CurrentHP);
        Assert.True(player.GetComponent<Animator>().GetBool("Damage"));
        Assert.False(player.control);
        Assert.Equal(48f, player.hpSlider.fill[0].sizeDelta.x);
        player.Damage(5, new Vector2(0f, 7f));
        player.Dot(5);
        Assert.Equal(95, player.CurrentHP);
        // Control comes back after 0.4 s.
        Host.Run(0.4f, Dt);
        Assert.True(player.control);
        // A damager flagged ignoreInvincibility hurts the player for 5; it is destroyed so it
        // cannot go on hitting in later frames.
        Damager ignore = Hit(player.transform.position, "Player1", 5);
        ignore.ignoreInvincibility = true;
        ignore.gameObject.SetActive(true);
        Frames(1);
        Assert.Equal(90, player.CurrentHP);
        UnityEngine.Object.Destroy(ignore.gameObject);
        // Healing 30 from 90 stops at the maximum of 100, and a heal float number is spawned.
        player.UpdateHP(30);
        Assert.Equal(100, player.CurrentHP);
        Assert.Contains(UnityEngine.Object.FindObjectsOfType<FloatNumber>(), f => f.images[0].sprite.name == "heal[0]");

        // freeze and buffs from a damager
        Host.Run(2f, Dt);
        // A zero damage damager with freeze: control is lost and the animator speed goes to 0, and
        // the buff prefab is parented to the player.
        Damager freeze = Hit(player.transform.position, "Player1", 0);
        freeze.freeze = true;
        freeze.duration = 0.5f;
        freeze.addBuff = true;
        freeze.buffer = new GameObject[] { Scenes.Obj("Buff", Scenes.Prefabs(null)) };
        freeze.dur = new float[] { 0.3f };
        freeze.gameObject.SetActive(true);
        Frames(1);
        UnityEngine.Object.Destroy(freeze.gameObject);
        Assert.False(player.control);
        Assert.Equal(0f, player.GetComponent<Animator>().speed);
        GameObject buff = GameObject.Find("Buff(Clone)");
        Assert.Same(player.transform, buff.transform.parent);
        // After 0.6 s, past both the 0.5 s freeze and the 0.3 s buff, control and animator speed
        // are restored and the buff is destroyed.
        Host.Run(0.6f, Dt);
        Assert.True(player.control);
        Assert.Equal(1f, player.GetComponent<Animator>().speed);
        Assert.True(buff == null);

        // a damage over time area, and death
        GameObject area = new GameObject("Dot");
        area.SetActive(false);
        area.transform.position = enemy.transform.position;
        Dot dot = area.AddComponent<Dot>();
        dot.damage = 30;
        dot.size = new Vector2(1f, 1f);
        dot.Layers = 1 << LayerMask.NameToLayer("Player2");
        area.SetActive(true);
        Host.Run(1.5f, Dt);
        Assert.Equal(10, enemy.CurrentHP);
        Host.Run(1f, Dt);
        Assert.Equal(0, enemy.CurrentHP);
        Assert.True(enemy.GetComponent<Animator>().GetBool("Death"));
        Assert.False(enemy.GetComponent<BoxCollider2D>().enabled);

        // With FloatImg off, a change to HP spawns no float number, so the count before and after
        // is the same.
        Find<FloatImg>().isOn = false;
        int numbers = UnityEngine.Object.FindObjectsOfType<FloatNumber>().Length;
        player.UpdateHP(-10);
        Assert.Equal(numbers, UnityEngine.Object.FindObjectsOfType<FloatNumber>().Length);
    }

    /// <summary>
    /// Builds an inactive pickup with a trigger box, type, id, data1 of 20 and potion prefabs, then
    /// activates it so it starts with every field set.
    /// </summary>
    static Items Item(int types, int id, Vector2 at)
    {
        GameObject prefabs = Scenes.Prefabs(null);
        GameObject go = new GameObject("Item" + types);
        go.SetActive(false);
        go.transform.position = at;
        Scenes.Box(go, 1f, 1f, true);
        Items item = go.AddComponent<Items>();
        item.types = types;
        item.id = id;
        item.data1 = 20;
        item.collect = Scenes.Clips("collect", 4, 1f);
        item.Potion0 = Scenes.Obj("Potion0", prefabs);
        item.Potion2 = Scenes.Obj("Potion2", prefabs);
        go.SetActive(true);
        return item;
    }

    [Fact]
    public void ItemsHealRaiseTheMaximaAndAreSavedOnce()
    {
        PlayerControl player = StartLevel(0);
        Vector2 at = player.transform.position;
        // HP 50 and MP 10, then a type 0 and a type 1 item on the player: HP gains 20 to 70, MP
        // reaches 30 to 32, and the collected potion is destroyed.
        player.UpdateHP(-50);
        player.playerMP.CurrentMP = 10;
        Items potion = Item(0, 0, at);
        Item(1, 0, at);
        Frames(1);
        Assert.Equal(70, player.CurrentHP);
        Assert.InRange(player.playerMP.CurrentMP, 30, 32);
        Assert.True(potion == null);

        // Type 2 raises maximum HP to 120, fills HP to it and shows a tip; types 3 and 4 raise
        // maximum MP and count as found.
        Item(2, 5, at);
        Frames(1);
        Assert.Equal(new[] { 120, 120 }, new[] { player.MaximumHP, player.CurrentHP });
        Assert.Equal("tips[1]", Find<TipsManager>().image.sprite.name);
        Item(3, 8, at);
        Item(4, 9, at);
        Frames(1);
        Assert.Equal(120, player.playerMP.MaximumMP);
        // Ids 5, 8 and 9 are saved as collected and each PlayerData counter goes to 1.
        Assert.Equal(new[] { true, true, true }, new[] { ReadAllText.CollectItems().Collected[5], ReadAllText.CollectItems().Collected[8], ReadAllText.CollectItems().Collected[9] });
        PlayerData data = ReadAllText.PlayerData();
        Assert.Equal(new[] { 1, 1, 1 }, new[] { data.MaxHpUp, data.MaxMpUp, data.IggyItems });

        // A new level reads the raised maxima back from the save.
        player = StartLevel(0);
        Assert.Equal(new[] { 120, 120 }, new[] { player.MaximumHP, player.playerMP.MaximumMP });
        // Items whose ids were already collected are removed within a frame and potion prefabs are
        // spawned instead, the Potion0 at the id 5 spot; id 6 was never collected and stays.
        Items up = Item(2, 5, new Vector2(30f, 7f));
        Items mpUp = Item(3, 8, new Vector2(32f, 7f));
        Items iggy = Item(4, 9, new Vector2(34f, 7f));
        Items fresh = Item(2, 6, new Vector2(36f, 7f));
        Frames(1);
        Assert.True(up == null && mpUp == null && iggy == null);
        Assert.Equal(new Vector2(30f, 7f), (Vector2)GameObject.Find("Potion0(Clone)").transform.position);
        Assert.NotNull(GameObject.Find("Potion2(Clone)"));
        Assert.False(fresh == null);

        // An enemy with its own Rigidbody2D standing on the fresh item does not pick it up.
        AI enemy = Arena.Spawn(typeof(AITurret), new Vector2(36f, 7f), player.transform.position);
        enemy.gameObject.AddComponent<Rigidbody2D>();
        Frames(1);
        Assert.False(fresh == null);
    }
}
