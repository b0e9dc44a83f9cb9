// Enemies, bosses and their bullets, and the rules of AI that they rest on.
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>
/// Tests either start stage 4's level through StartLevel and spawn units beside its player with
/// Arena, or build an EmptyScene and place every object themselves. They then advance the engine
/// with Frames or Host.Run at Dt steps and check animator bools, positions and Host.errors.
/// </summary>
public class AITests : GameTest
{
    // class, where it stands from the player, the animation event its first trigger leads to,
    // and what its decisions must lead to: "move" (it moves) or the animator trigger it fires.
    // AIPatrol itself decides nothing: its Patrol runs through the AIPatrol classes below.
    public static IEnumerable<object[]> Classes()
    {
        // Each row is one test case. dx and dy offset the spawn from the player, so AIBat starts
        // at player + (2, 3) and AIPatrolDachone 5 units to the player's left. animEvent, when not
        // null, is sent by SendMessage after every forced decision.
        return new List<object[]>
        {
            new object[] { typeof(AIBat), 2f, 3f, null, "move" },
            new object[] { typeof(AICandle), 5f, 0f, "AnimMoveAttack", "move" },
            new object[] { typeof(AIChipDaleBat), 5f, 0f, null, "move" },
            new object[] { typeof(AIChipDaleCat), 5f, 0f, null, "move" },
            new object[] { typeof(AIChipDaleFish), 5f, 0f, null, "move" },
            new object[] { typeof(AIPukapelly), 5f, 0f, null, "move" },
            new object[] { typeof(AISniperJoe), 5f, 0f, null, "Attack" },
            new object[] { typeof(AITurret), 5f, 0f, null, "Shoot" },
            new object[] { typeof(AIPatrolSasoreenu), 5f, 0f, null, "move" },
            new object[] { typeof(AIPatrolCorsair), 5f, 0f, null, "move" },
            new object[] { typeof(AIPatrolCyberGabyoall), 5f, 0f, null, "move" },
            new object[] { typeof(AIPatrolDachone), -5f, 0f, null, "move" },
            new object[] { typeof(AIPatrolElecn), 5f, 0f, null, "move" },
            new object[] { typeof(AIPatrolElectricGabyoall), 5f, 0f, null, "move" },
            new object[] { typeof(AIPatrolFireTelly), 5f, 0f, null, "move" },
            new object[] { typeof(AIPatrolKoukerQ), 5f, 0f, null, "move" },
            new object[] { typeof(AIPatrolLyric), 5f, 0f, null, "move" },
            new object[] { typeof(AIPatrolPostBox), 5f, 0f, null, "move" },
            new object[] { typeof(AIPatrolShieldAttacker), 5f, 0f, null, "move" },
            new object[] { typeof(AIPatrolSpider), 5f, 0f, null, "move" },
            new object[] { typeof(AIPatrolWhirligig), 5f, 0f, null, "move" },
            new object[] { typeof(AIAvdol), 5f, 0f, null, "move" },
            new object[] { typeof(AIPolnareff), 5f, 0f, null, "move" },
            new object[] { typeof(AIRedHot), 5f, 0f, null, "move" },
            new object[] { typeof(AIVanillaIce), 5f, 0f, null, "move" },
            new object[] { typeof(AIPetShop), 5f, 0f, null, "move" },
            new object[] { typeof(AIWheelOfFortune), 5f, 0f, null, "move" },
            new object[] { typeof(AIDarkBlueMoon), 5f, 0f, null, "move" },
            new object[] { typeof(AIDeath13), 5f, 0f, null, "move" },
            new object[] { typeof(AIDio), 5f, 0f, null, "move" },
            new object[] { typeof(AIEbonyDevil), 5f, 0f, null, "move" },
            new object[] { typeof(AIEmperor), 5f, 0f, null, "move" },
            new object[] { typeof(AIHangedMan), 5f, 0f, null, "move" },
            new object[] { typeof(AIEnya), 5f, 0f, null, "move" },
            new object[] { typeof(AIEnyaJustice), 5f, 0f, null, "move" },
            new object[] { typeof(AIHighDio), 5f, 0f, null, "move" },
            new object[] { typeof(AIKakyoin), 5f, 0f, null, "move" },
            new object[] { typeof(AIMariah), 5f, 0f, null, "move" },
            new object[] { typeof(AINDoul), 5f, 0f, "AnimSpell", "Spell" },
            new object[] { typeof(AINDoulJumpAttack), 5f, 0f, null, "move" },
            new object[] { typeof(AINDoulwater), 5f, 0f, null, "move" },
            new object[] { typeof(AITomahawkMan), 5f, 0f, null, "move" },
            new object[] { typeof(AISparkMan), 5f, 0f, null, "move" },
            new object[] { typeof(AIPanStarP), 5f, 0f, null, "move" },
            new object[] { typeof(AIIceman), 5f, 0f, null, "move" },
            new object[] { typeof(AIIcemanCloud), 5f, 0f, null, "move" },
            new object[] { typeof(AINeedleMan), 5f, 0f, null, "move" },
            new object[] { typeof(AIKnightMan), 5f, 0f, null, "move" },
            new object[] { typeof(AIFirebird), 5f, 0f, null, "move" },
            new object[] { typeof(AIGyroMan), 5f, 0f, "AnimJump", "move" },
            new object[] { typeof(AIElecMan), 5f, 0f, null, "move" },
        };
    }

    /// <summary>
    /// This runs once per row of Classes. A unit passes when, across three rounds of decision plus
    /// one second of frames, it either moves more than 0.5 in some single round or sets its
    /// expected animator bool at least once, and Host logs no error.
    /// </summary>
    [Theory]
    [MemberData(nameof(Classes))]
    public void EachEnemyAndBossDecidesAndActs(Type type, float dx, float dy, string animEvent, string expected)
    {
        Vector2 player = StartLevel(4).transform.position;
        AI ai = Arena.Spawn(type, new Vector2(player.x + dx, player.y + dy), player);
        Animator animator = ai.GetComponent<Animator>();
        // AIEbonyDevil is the only class in the table hit for 10 before its first decision; its
        // row still expects it to move.
        if (ai is AIEbonyDevil)
        {
            ai.Damage(10, player);
        }
        // Two frames let the freshly activated unit run its start-up before a decision is forced
        // on it.
        Frames(2);

        // moved keeps the largest displacement of any one round, not a sum, so three rounds of 0.3
        // each would still fail.
        float moved = 0f;
        bool fired = false;
        for (int round = 0; round < 3; round++)
        {
            Vector2 before = ai.transform.position;
            // The state behaviour is called directly, as the animator would on entering the
            // decision state, with a default AnimatorStateInfo and layer 0.
            new AIAutoDecision().OnStateEnter(animator, new AnimatorStateInfo(), 0);
            // The bool is read right after the decision, before the 60 frames, and |= keeps a true
            // from any of the three rounds.
            fired |= animator.GetBool(expected);
            if (animEvent != null)
            {
                ai.gameObject.SendMessage(animEvent);
            }
            // Sixty frames at Dt = 1/60 make one second per round.
            Frames(60);
            moved = Math.Max(moved, Vector2.Distance(before, ai.transform.position));
        }
        Assert.Empty(Host.errors);
        if (expected == "move")
        {
            Assert.True(moved > 0.5f, type.Name + " moved " + moved);
        }
        else
        {
            Assert.True(fired, type.Name + " fired no " + expected);
        }
    }

    [Fact]
    public void Death13CloudCarriesTheSickleToThePlayerThenAttacks()
    {
        Vector2 player = StartLevel(4).transform.position;
        // The cloud starts 8 units to the right of the player; after 2 seconds it must have set
        // Attack and come within 3 units.
        AIDeath13Cloud cloud = (AIDeath13Cloud)Arena.Spawn(typeof(AIDeath13Cloud), new Vector2(player.x + 8f, player.y), player);
        cloud.MoveToSickle(GameObject.FindGameObjectWithTag("Player"));
        Host.Run(2f, Dt);
        Assert.True(cloud.GetComponent<Animator>().GetBool("Attack"));
        Assert.True(Vector2.Distance(cloud.transform.position, player) < 3f);
    }

    [Fact]
    public void ABossWaitsForItsIntroAndItsDeathWinsTheStage()
    {
        Vector2 player = StartLevel(4).transform.position;
        AI boss = Arena.Spawn(typeof(AIKnightMan), new Vector2(player.x + 5f, player.y), player);
        // DecAction set to false stands for a boss still in its intro, so the forced decision
        // below must set neither Jump nor Attack.
        boss.DecAction = false;
        Animator animator = boss.GetComponent<Animator>();
        Frames(2);
        new AIAutoDecision().OnStateEnter(animator, new AnimatorStateInfo(), 0);
        Assert.False(animator.GetBool("Jump") || animator.GetBool("Attack"));

        // Leaving the intro state is what lets the next decision choose; the test expects it to
        // pick Jump or Attack.
        new BossIntroExit().OnStateExit(animator, new AnimatorStateInfo(), 0);
        new AIAutoDecision().OnStateEnter(animator, new AnimatorStateInfo(), 0);
        Assert.True(animator.GetBool("Jump") || animator.GetBool("Attack"));

        // Arena fills every unit with MaximumHP 100, so 1000 damage is lethal in one hit and must
        // set Death at once.
        boss.Damage(1000, player);
        Assert.True(animator.GetBool("Death"));
        new BossDeath().OnStateEnter(animator, new AnimatorStateInfo(), 0);
        // The win UI is expected only after 2.1 seconds of frames following BossDeath's state
        // entry.
        Host.Run(2.1f, Dt);
        Assert.True(Find<LevelManager>().animWinUI.GetBool("on"));
    }

    [Fact]
    public void ABulletFollowsItsPathAndDiesWithItsAI()
    {
        Vector2 player = StartLevel(4).transform.position;
        AI knightMan = Arena.Spawn(typeof(AIKnightMan), new Vector2(player.x + 8f, player.y), player);
        GameObject bullet = new GameObject("Bullet");
        bullet.transform.position = knightMan.transform.position;
        // The bullet starts on KnightMan, 8 units right of the player, and moves at 10 units a
        // second.
        BulletKnightMan path = bullet.AddComponent<BulletKnightMan>();
        path.moveSpeed = 10f;
        path.StartMove(knightMan.gameObject, GameObject.FindGameObjectWithTag("Player"));

        Host.Run(0.3f, Dt);
        // At 10 units a second, 0.3 s covers about 3 units, putting the bullet near player + 5.
        // The range only requires that it has left its start and not yet reached within 0.5 of the
        // player.
        Assert.InRange(bullet.transform.position.x, player.x + 0.5f, player.x + 7.5f);
        Host.Run(1.5f, Dt);
        Assert.True(knightMan.GetComponent<Animator>().GetBool("MoveAttack"));
        // bullet == null uses Unity's overloaded equality, which is true once the object has been
        // destroyed, so the path must have ended and removed it.
        Assert.True(bullet == null);

        GameObject second = new GameObject("Bullet");
        second.AddComponent<BulletKnightMan>().StartMove(knightMan.gameObject, GameObject.FindGameObjectWithTag("Player"));
        // The second bullet is started but never run; the death of its KnightMan must remove it
        // within two frames.
        knightMan.Damage(1000, player);
        Frames(2);
        Assert.True(second == null);
    }

    [Fact]
    public void ACandlesJumpAttackArcsOnTowardThePlayerOnEitherSide()
    {
        EmptyScene();
        GameObject player = Scenes.Obj("Player", null, -5f, 1f);
        player.tag = "Player";
        AI candle = Arena.Spawn(typeof(AICandle), new Vector2(0f, 0f), player.transform.position);
        candle.moveSpeed = 4f;
        Frames(1);
        candle.gameObject.SendMessage("AnimMoveAttack");
        Host.Run(2f, Dt);
        // The move attack is expected to end at the player's x of -5, but at the candle's own
        // height of 0 rather than the player's 1.
        Assert.Equal(new Vector2(-5f, 0f), (Vector2)candle.transform.position);

        // the player on its left, then on its right: two hops of 2 each, up then down, on the player's side
        foreach (float side in new float[] { -9f, 0f })
        {
            float from = candle.transform.position.x;
            player.transform.position = new Vector2(side, 1f);
            candle.gameObject.SendMessage("AnimJumpAttack");
            Host.Run(2f, Dt);
            // Trace: from -5 with the player at -9, the candle must land at -9. From -9 with the
            // player at 0, it must land back at -5, 4 units toward the player each time.
            Assert.Equal(new Vector2(from + (side < from ? -4f : 4f), 0f), (Vector2)candle.transform.position);
        }
        Assert.Empty(Host.errors);
    }

    // The rules of AI's helpers, through a unit that exposes them.
    class Probe : AI
    {
        /// <summary>
        /// This counts calls to UpdateAction, so the tests can see whether AI drives its update at
        /// all.
        /// </summary>
        public int updates;

        public override void UpdateAction()
        {
            updates++;
        }

        /// <summary>
        /// Each wrapper forwards to a protected AI helper with fixed arguments, so the tests can
        /// call it from outside.
        /// </summary>
        public bool Straight(Vector2 p, float stop) { return StraightTowardsV2(p, 1, stop); }
        public bool StraightX(Vector2 p, float stop) { return StraightTowardsV2X(p, 1, stop); }
        public bool Jump(Vector2 p) { return JumpTowardsV2(p, 1); }
        public float Distance(Vector2 p) { return DistanceAbsXY(p); }
        public bool Facing(Vector2 p) { return isFacingV2(p); }
        public bool Seen() { return InCamera(); }
        /// <summary>
        /// The returned array is the probe's attackTimer field, so writes to it set the probe's
        /// timers and later reads see its countdown.
        /// </summary>
        public float[] Timers(int n) { SetAttackTimerNum(n); return attackTimer; }
        public Vector2 Point() { return actionPoint; }
        public Action Current() { return currentAction; }
        public int Step() { return actionStep; }
        public GameObject Alert() { return AlertTarget; }
        /// <summary>
        /// With these arguments, the test expects the probe to turn toward the alert target. It
        /// expects actionPoint at (x - 2, 1), actionStep 2, currentAction jumpAttack and the Jump
        /// bool set.
        /// </summary>
        public void Offset(Target look, int x) { ActionMoveTowardsTargetOffset(look, Action.jump, AI.Target.self, x, AI.Target.self, 1, 2, Action.jumpAttack); }
        public void OffsetNL(int x) { ActionMoveTowardsTargetOffsetNL(AI.Target.alertTarget, Action.none, AI.Target.self, x, AI.Target.self, 0, 0, Action.move); }
        public void LookAt(Vector2 p) { LookAtVector2(p); }
        public void Idle() { ActionToIdle(); }
    }

    /// <summary>
    /// The object stays inactive while its components and fields are set, so the probe's start-up
    /// on activation already sees MaximumHP 10 and moveSpeed 6.
    /// </summary>
    static Probe MakeProbe(float x, float y)
    {
        GameObject go = new GameObject("Probe");
        go.SetActive(false);
        go.transform.position = new Vector2(x, y);
        go.AddComponent<Animator>();
        Probe probe = go.AddComponent<Probe>();
        probe.MaximumHP = 10;
        probe.moveSpeed = 6f;
        go.SetActive(true);
        return probe;
    }

    [Fact]
    public void AIWaitsForAPlayerAndStopsWhenDead()
    {
        EmptyScene();
        Probe probe = MakeProbe(0f, 0f);
        Frames(3);
        // With no object tagged Player, three frames must bring no update and leave the alert
        // target empty.
        Assert.Equal(0, probe.updates);
        Assert.Null(probe.Alert());

        GameObject player = Scenes.Obj("Player", null, 4f, 0f);
        player.tag = "Player";
        Frames(3);
        // Once a tagged player exists, each of the three frames must bring exactly one update, and
        // the player becomes the alert target.
        Assert.Equal(3, probe.updates);
        Assert.Same(player, probe.Alert());

        // HP is set directly rather than through Damage, so the test checks that updates stop at
        // zero HP itself.
        probe.CurrentHP = 0;
        Frames(3);
        Assert.Equal(3, probe.updates);
    }

    [Fact]
    public void MovesLandExactlyTimersStopAtZeroAndOffsetsGoTowardTheFacing()
    {
        EmptyScene();
        GameObject cam = Scenes.Obj("Main Camera", null, 0f, 0f);
        cam.tag = "MainCamera";
        GameObject player = Scenes.Obj("Player", null, -5f, 0f);
        player.tag = "Player";
        Probe probe = MakeProbe(0f, 0f);
        float[] timers = probe.Timers(2);
        timers[0] = 0.5f;
        Frames(1);

        // 6 units a second: 1 unit takes 10 frames and ends exactly on the point
        Vector2 point = new Vector2(1f, 0f);
        int frames = 0;
        // At 6 units a second and Dt of 1/60, each frame covers 0.1, so 1 unit takes about 10
        // frames. The exact zero distance asserted afterwards means the last step must land on the
        // point, not overshoot it.
        while (!probe.Straight(point, 0f))
        {
            Frames(1);
            frames++;
        }
        Assert.InRange(frames, 9, 10);
        Assert.Equal(0f, probe.Distance(point));
        // One call is not enough to reach a point 2 units away, so the jump reports that it has
        // not arrived.
        Assert.False(probe.Jump(new Vector2(3f, 0f)));
        // The probe is at x = 1, within the 0.5 stop distance of x = 1.5, so this must report
        // arrival at once. The target's y of 9 must not move the probe.
        Assert.True(probe.StraightX(new Vector2(1.5f, 9f), 0.5f));
        Assert.Equal(0f, probe.transform.position.y);

        // After 0.6 s, timer 0, which started at 0.5, must stop at 0 instead of going negative,
        // and timer 1 must stay 0.
        Host.Run(0.6f, Dt);
        Assert.Equal(new float[] { 0f, 0f }, timers);

        Assert.True(probe.isFacingRight);
        Assert.True(probe.Facing(new Vector2(5f, 0f)));
        float x = probe.transform.position.x;
        // The alert target is the player at x = -5, so the probe turns left. A 180 degree yaw
        // gives a quaternion y of 1, and the offset of 2 goes toward the new facing, to x - 2.
        probe.Offset(AI.Target.alertTarget, 2);
        Assert.False(probe.isFacingRight);
        Assert.Equal(1f, probe.transform.rotation.y, 3);
        Assert.Equal(new Vector2(x - 2f, 1f), probe.Point());
        Assert.Equal(AI.Action.jumpAttack, probe.Current());
        Assert.Equal(2, probe.Step());
        Assert.True(probe.GetComponent<Animator>().GetBool("Jump"));

        // LookAtVector2 toward x = 10 is expected to bring the rotation back to y 0 while
        // isFacingRight stays false. The NL variant then places its point 3 to the left of x.
        probe.LookAt(new Vector2(10f, 0f));
        probe.OffsetNL(3);
        Assert.False(probe.isFacingRight);
        Assert.Equal(0f, probe.transform.rotation.y, 3);
        Assert.Equal(x - 3f, probe.Point().x);
        probe.Idle();
        Assert.Equal(AI.Action.none, probe.Current());
        Assert.True(probe.GetComponent<Animator>().GetBool("Idle"));

        // The camera sits at the origin. The test expects (12, 6.5) to be inside its view, and x =
        // 13 or y = -7.5 to be outside.
        Assert.True(probe.Seen());
        probe.transform.position = new Vector2(12f, 6.5f);
        Assert.True(probe.Seen());
        probe.transform.position = new Vector2(13f, 0f);
        Assert.False(probe.Seen());
        probe.transform.position = new Vector2(0f, -7.5f);
        Assert.False(probe.Seen());
    }

    // A scene with nothing in it but what the test builds, and the SoundManager and FloatImg that Unit.Awake finds.
    static void EmptyScene()
    {
        // The root stays inactive until the SoundManager and FloatImg are added, so both objects
        // start up together on activation.
        GameObject root = new GameObject("Scene");
        root.SetActive(false);
        Scenes.Sound(root);
        Scenes.Add<FloatImg>("FloatImg", root);
        root.SetActive(true);
    }
}
