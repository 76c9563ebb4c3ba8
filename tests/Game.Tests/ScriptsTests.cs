/*
 * Runs game scripts that no scene of the runner holds. Each test builds GameObjects in code, adds
 * the components with make<T> or Engine.build, and runs frames as Unity would. The tests cover the
 * scenario dialogs and their text parser, buffs, pooled effects, the two camera followers, world
 * behaviours and the static helpers. The log gathers Debug lines. Dispose also sets the "Scenario"
 * resource back to null, so a text one test registered is not loaded by the next. click() and
 * press() hold their input down for at least one 1/45 s frame before releasing it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PathologicalGames_FH;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The scripts no scene of the runner holds: each put on objects and run for frames, as Unity would.</summary>
public class ScriptsTests : PlayerTest, IDisposable
{
    readonly List<string> log = new List<string>();
    public ScriptsTests() { Debug.printed += log.Add; }
    public void Dispose() { Debug.printed -= log.Add; Engine.registerResource("Scenario", null); }

    static void click() { Input.setMouseButton(0, true); Engine.step(1f / 45); Input.setMouseButton(0, false); }
    /// <summary>
    /// The key is held for one frame plus the given seconds. D held for one frame plus 1 s moves
    /// the player to about x 2.
    /// </summary>
    static void press(KeyCode k, float seconds = 0) { Input.setKey(k, true); Engine.step(1f / 45); run(seconds); Input.setKey(k, false); }

    static T make<T>(string name, Vector3 at = default, Transform parent = null) where T : Component
    {
        var g = new GameObject(name);
        g.transform.SetParent(parent, false);
        g.transform.localPosition = at;
        // GetComponent comes first, so make<Transform> returns the existing Transform instead of
        // adding a second one.
        return g.GetComponent<T>() ?? g.AddComponent<T>();
    }

    // ---------------- scenario dialogs ----------------
    static ScenarioManager scenario()
    {
        ScenarioManager m = null;
        Engine.build(() =>
        {
            m = make<ScenarioManager>("Scenario");
            m.canvas = Blank.ui("canvas", m.transform);
            // The canvas children are made in order: mask, dialog, click. The click test depends
            // on this order when it reads the dialog as child 1.
            Blank.ui("mask", m.canvas.transform);
            Transform dialog = Blank.ui("dialog", m.canvas.transform).transform;
            m.clickParent = Blank.ui("click", m.canvas.transform).transform;
            m.dialogModule = new[] { new DialogModule { head = Blank.ui("head", dialog).AddComponent<Image>(), personName = Blank.ui("name", dialog).AddComponent<Text>(),
                dialogBox = Blank.ui("box", dialog).AddComponent<Text>(), next = Blank.ui("next", dialog) } };
        });
        // The 0.1 s of frames runs the manager's start-up on the finished wiring before a test
        // uses it.
        run(0.1f);
        return m;
    }

    [Fact]
    public void DialogShowsLetterByLetterAClickShowsTheLineOrGoesOnThenCallsBack()
    {
        ScenarioManager m = scenario();
        int ended = 0;
        m.ShowDialogScenario(0, () => ended++);
        DialogModule dm = m.dialogModule[0];
        // After 0.25 s, three characters of the first line are shown with the speaker's name and
        // head, and the next arrow is still hidden.
        run(0.25f);
        Assert.Equal(("这是哪", "小鸡", "xiaoji", false), (dm.dialogBox.text, dm.personName.text, dm.head.sprite.name, dm.next.activeSelf));
        // A click while a line is still typing shows the whole line. A click once it is complete
        // moves on to the next line.
        click();
        Assert.Equal("这是哪里？前面的路好长啊！", dm.dialogBox.text);
        run(0.4f);
        Assert.True(dm.next.activeSelf);
        click();
        run(0.25f);
        Assert.Equal("按住屏", dm.dialogBox.text);
        // Each pair of clicks first completes a line and then advances. After the last line, the
        // callback runs once and the canvas and text hide.
        click(); run(0.4f); click();
        run(0.1f);
        Assert.Equal(("小", "葱妹"), (dm.dialogBox.text, dm.personName.text));
        for (int line = 0; line < 2; line++) { click(); run(0.4f); click(); }
        run(0.1f);
        Assert.Equal(1, ended);
        Assert.False(m.canvas.activeSelf || dm.dialogBox.gameObject.activeSelf);
    }

    [Fact]
    public void ClickConstraintLiftsTheTargetOverTheMaskUntilItIsClickedOrClosed()
    {
        ScenarioManager m = scenario();
        Transform panel = Blank.ui("panel", null).transform;
        Button button = Blank.ui("button", panel).AddComponent<Button>();
        int called = 0;
        m.ShowClickScenario(button.transform, () => called++);
        // In a click scenario the dialog, child 1 of the canvas, is hidden.
        Assert.False(m.canvas.transform.GetChild(1).gameObject.activeSelf);
        // The button is moved under the canvas, above the mask, and the click marker is moved
        // under the button. A click puts both back and closes the canvas.
        Assert.Same(m.canvas.transform, button.transform.parent);
        Assert.Same(button.transform, m.clickParent.parent);

        button.onClick.Invoke();
        Assert.Same(panel, button.transform.parent);
        Assert.Same(m.canvas.transform, m.clickParent.parent);
        Assert.False(m.canvas.activeSelf);
        Assert.Equal(1, called);

        // CloseClickScenario also puts the button back. The callback still fires on a later click,
        // so called reaches 2.
        m.ShowClickScenario(button.transform, () => called++);
        m.CloseClickScenario();
        Assert.Same(panel, button.transform.parent);
        button.onClick.Invoke();
        Assert.Equal(2, called);
    }

    [Fact]
    public void ScenarioTextParsesIntoScenesSpeakersAndLines()
    {
        List<ScenarioContentInfo> shipped = new LoadScenarioContent().SciList();
        // The shipped text parses into scenes 0, 1 and 2, and every speaker in them has at least
        // one line.
        Assert.Equal(new[] { 0, 1, 2 }, shipped.Select(s => s.id));
        Assert.All(shipped, s => Assert.All(s.contentList, c => Assert.NotEmpty(c.contentTextList)));

        // a line with two fields starts a scene, three a speaker; other lines are that speaker's text, trimmed
        Engine.registerResource("Scenario", new TextAsset("5\tintro\nlost\nA\ta_head\ta_clip\n  one \n\ntwo - too\n" + new string('-', 46) + "\n6\tnext\nB\tb\tc\nthree"));
        // In this text, "5 intro" starts scene 5. "lost" comes before any speaker and is not kept.
        // "A a_head a_clip" names the speaker. " one " is trimmed to "one", and the empty line is
        // skipped. The line of dashes adds no text, and "6 next" starts scene 6.
        List<ScenarioContentInfo> parsed = new LoadScenarioContent().SciList();
        Assert.Equal(new[] { 5, 6 }, parsed.Select(s => s.id));
        EveryContentInfo a = parsed[0].contentList.Single();
        Assert.Equal(new[] { "A", "a_head", "a_clip" }, new[] { a.name, a.headPortrait, a.audioClip });
        Assert.Equal(new[] { "one", "two - too" }, a.contentTextList);
        Assert.Equal(new[] { "three" }, parsed[1].contentList.Single().contentTextList);
    }

    // ---------------- buffs ----------------
    [Fact]
    public void BuffManagerPoisonsItsTargetFiveTimesKeepingThreeThatTickThenEnd()
    {
        // Five buffs are added in all and three are kept, so two removals are logged. After 11 s
        // more, every kept buff has run its count down to 0 and the list is empty.
        GameObject target = new GameObject("target");
        make<BuffManager>("buffs").taget = target;
        run(0.1f);
        Buff buff = target.GetComponent<Buff>();
        Assert.Single(buff.buffList);
        run(4.2f);
        Assert.Equal(3, buff.buffList.Count);
        Assert.Equal(2, log.Count(l => l == "BUFF消失"));
        List<BuffBase> kept = buff.buffList.ToList();
        run(11);
        Assert.Empty(buff.buffList);
        Assert.All(kept, b => Assert.Equal(0, b.buffInfo.Scope.intervalCount));
    }

    /// <summary>
    /// Every buff made here has a 0.5 s timer and a 0.5 s interval, and ticks counts the harm
    /// ticks.
    /// </summary>
    static BuffInfo info(string name, int max, float ticks) =>
        new BuffInfo { buffName = name, superpositionMax = max, Scope = new BuffEffect { intervalTimer = 0.5f, timer = 0.5f, intervalCount = ticks } };

    [Fact]
    public void BuffsStackUpToTheirLimitDroppingTheOldestAndHarmTicksItsCountThenEnds()
    {
        GameObject target = new GameObject("target");
        Buff buff = target.AddComponent<Buff>();
        var first = new EnhanceOrDampingBuff(info("frost", 2, 0));
        var poison = new HarmBuff(info("poison", 2, 3));
        buff.AddBuff(target, first);
        buff.AddBuff(target, poison);
        // IsBuff matches a new instance by name, not by reference.
        Assert.True(buff.IsBuff(new EnhanceOrDampingBuff(info("frost", 2, 0))));
        // frost's limit of 2 drops the oldest frost, so the order becomes poison, frost, frost.
        buff.AddBuff(target, new EnhanceOrDampingBuff(info("frost", 2, 0)));
        buff.AddBuff(target, new EnhanceOrDampingBuff(info("frost", 2, 0)));
        Assert.Equal(new[] { "poison", "frost", "frost" }, buff.buffList.Select(b => b.buffName));
        Assert.DoesNotContain(first, buff.buffList);
        // Poison ticks every 0.5 s from a count of 3. After 1.2 s two ticks leave 1. The third
        // tick at about 1.5 s leaves 0 and removes it, while the frosts with a count of 0 stay.
        run(1.2f);
        Assert.Equal(1, poison.buffInfo.Scope.intervalCount);
        run(0.5f);
        Assert.Equal(0, poison.buffInfo.Scope.intervalCount);
        Assert.Equal(new[] { "frost", "frost" }, buff.buffList.Select(b => b.buffName));
    }

    // ---------------- pooled effects ----------------
    static SpawnPool effects()
    {
        SpawnPool pool = null;
        Engine.build(() =>
        {
            // The pool holds one hit effect prefab and one follow effect prefab. EffectConsole
            // hands effects out from this pool.
            pool = make<SpawnPool>("eff_pool");
            pool.poolName = "eff_pool";
            pool.prefabs.Add(Engine.prefab(new GameObject("eff_TLPengZhuang")).transform);
            pool.prefabs.Add(Engine.prefab(new GameObject("TLCollider")).AddComponent<FollowObjectEffect>().transform);
            make<EffectConsole>("EffectConsole");
        });
        return pool;
    }

    /// <summary>
    /// Single throws unless exactly one clone with that name sits under the pool.
    /// </summary>
    static Transform spawned(SpawnPool pool, string name) => pool.transform.Cast<Transform>().Single(t => t.name == name + "(Clone)");

    [Fact]
    public void TestKeysMoveAndBroadcastEffectsThatFollowThenGoBackToThePool()
    {
        SpawnPool pool = effects();
        Test1 player = make<Test1>("player");
        run(0.1f);
        press(KeyCode.D, 1);
        Assert.InRange(player.transform.position.x, 1.9f, 2.1f);
        // C spawns the follow effect. Holding W for 0.5 s lifts the player above 0.9, and the
        // effect stays on the player's position.
        press(KeyCode.C);
        Transform follow = spawned(pool, "TLCollider");
        press(KeyCode.W, 0.5f);
        Assert.True(player.transform.position.y > 0.9f);
        Assert.Equal(player.transform.position, follow.position);
        // V spawns the hit effect at the player, and each spawn logs its callback line. Within 1.1
        // s both have gone back to the pool inactive.
        press(KeyCode.V);
        Transform hit = spawned(pool, "eff_TLPengZhuang");
        Assert.True(hit.gameObject.activeSelf && follow.gameObject.activeSelf);
        Assert.Equal(player.transform.position, hit.position);
        Assert.Contains("addFollowEffCallback==TLCollider(Clone)", log);
        Assert.Contains("addEffCallback==eff_TLPengZhuang(Clone)", log);
        run(1.1f);
        Assert.False(hit.gameObject.activeSelf || follow.gameObject.activeSelf);

        // Broadcasting "Cube" with 1 deactivates the player.
        Messenger<float>.Broadcast("Cube", 1);
        Assert.False(player.gameObject.activeSelf);
    }

    [Fact]
    public void PoolHandsOutDespawnedEffectsAgainAndAFollowEndsWithItsObject()
    {
        SpawnPool pool = effects();
        run(0.1f);
        // Two effects spawned together are distinct objects. After their 0.5 s lifetime, a new
        // request reuses one of them, so the pool still holds 2.
        GameObject a = EffectConsole.instance.addEff(Vector3.one, EffType.eff_TLPengZhuang, 0.5f);
        GameObject b = EffectConsole.instance.addEff(Vector3.zero, EffType.eff_TLPengZhuang, 0.5f);
        Assert.NotSame(a, b);
        run(0.6f);
        Assert.False(a.activeSelf || b.activeSelf);
        GameObject c = EffectConsole.instance.addEff(Vector3.up, EffType.eff_TLPengZhuang);
        Assert.True(c == a || c == b);
        Assert.Equal(2, pool.transform.childCount);

        GameObject carrier = new GameObject("carrier");
        // The follow effect lasts 10 s, but it goes inactive within 0.1 s of its carrier being
        // deactivated.
        FollowObjectEffect f = EffectConsole.instance.addFollowEff(carrier, FollowEffect.TLCollider, 10);
        run(0.1f);
        Assert.True(f.gameObject.activeSelf);
        carrier.SetActive(false);
        run(0.1f);
        Assert.False(f.gameObject.activeSelf);
    }

    // ---------------- camera ----------------
    class Door : OrganBase
    {
        /// <summary>
        /// Counts its activation calls, so the test can see the camera open it exactly once.
        /// </summary>
        public int opened;
        public override void activation() { opened++; }
    }

    static CameraControl camera(Transform player)
    {
        // The root starts at (0, 6, -20) with the gameCam child, and CameraControl follows the
        // given player through mTransform.
        Transform t = make<Transform>("camera", new Vector3(0, 6, -20));
        make<Camera>("gameCam", default, t);
        CameraControl cam = t.gameObject.AddComponent<CameraControl>();
        cam.mTransform = player;
        return cam;
    }

    [Fact]
    public void CameraFollowsLooksAtAnOrganThenComesBack()
    {
        Transform player = make<Transform>("player", new Vector3(20, 1, 0));
        CameraControl cam = camera(player);
        Door door = make<Door>("door");
        Transform mark = make<Transform>("mark", default, make<Transform>("look", new Vector3(30, 4, -6)));
        LookOrganControl look = mark.parent.gameObject.AddComponent<LookOrganControl>();
        // The camera waits 0.2 s, moves for 0.2 s, holds at the organ for 0.5 s and takes 0.2 s to
        // come back.
        look.waitPlayerTimeMax = look.moveToOrganTimeMax = look.moveBackPlayerTimeMax = 0.2f;
        look.waitOrganTimeMax = 0.5f;
        CameraFollowPlayer simple = make<CameraFollowPlayer>("simple", new Vector3(0, 5, -10));
        simple.target = player;
        run(3);
        Assert.Equal(new Vector3(20, 6, 2.8f), cam.transform.position);
        // The simple follower stays put while the player does not move. Later it copies the
        // player's x and z movement but not y: moving the player by (5, 2, 1) moves it by (5, 0,
        // 1).
        Assert.Equal(new Vector3(0, 5, -10), simple.transform.position);
        Assert.False(mark.gameObject.activeSelf);

        cam.isOpenOrgan = true;
        cam.lookOrganTargetAction(look.transform, door);
        Assert.True(CameraControl.isCamLookOrgan);
        run(0.1f);
        // At 0.1 s the camera is still waiting at x 20. By 0.5 s it sits on the look point and has
        // opened the door once.
        Assert.Equal(20, cam.transform.position.x, 2);
        run(0.4f);
        Assert.Equal(look.transform.position, cam.transform.position);
        Assert.Equal(1, door.opened);
        run(0.3f);
        Assert.Equal(look.transform.position, cam.transform.position);
        run(1);
        Assert.False(CameraControl.isCamLookOrgan);
        // Once back, the flag is cleared. The camera's height is 6.23, not the 6 it followed at
        // before.
        Assert.Equal(new Vector3(20, 6.23f, 2.8f), cam.transform.position);

        player.position = new Vector3(25, 3, 1);
        run(0.1f);
        Assert.Equal(new Vector3(5, 5, -9), simple.transform.position);
    }

    [Fact]
    public void CameraShakesSlowsTimeForABossDeathAndEndsOnTheResultPanel()
    {
        Transform player = make<Transform>("player", new Vector3(5, 0, 0));
        CameraControl cam = camera(player);
        run(1);
        // Engine.call runs Shake by name. The gameCam offset is non-zero while shaking and returns
        // to zero after 1.3 s.
        Engine.call(cam, "Shake");
        run(0.3f);
        Assert.NotEqual(Vector3.zero, cam.gameCam.transform.localPosition);
        run(1);
        Assert.Equal(Vector3.zero, cam.gameCam.transform.localPosition);

        cam.isBossWar = cam.isLookBossDead = true;
        float slowest = 1;
        // The loop runs frames until isBossWar clears, capped at 3000 frames (about 67 s), and
        // keeps the lowest timeScale seen.
        for (int i = 0; i < 3000 && cam.isBossWar; i++) { Engine.step(1f / 45); slowest = Math.Min(slowest, Time.timeScale); }
        Assert.InRange(slowest, 0.09f, 0.5f);
        Assert.Equal(1, Time.timeScale);
        Assert.False(cam.isLookBossDead);
        Assert.True(Vector3.Distance(cam.transform.position, player.position + new Vector3(0, 2.5f, -4)) < 0.3f);

        // the dead camera swings to the end view, then the lose script opens the result panel
        WinScript win = make<WinScript>("win");
        win.shengliPanel = Blank.ui("shengliPanel", win.transform, false);
        make<LoseScript>("lose");
        // 1.1 s into deadCamera the camera has reached its end; the result panel opens by 3.1 s.
        cam.StartCoroutine(cam.deadCamera());
        run(1.1f);
        Assert.True(cam.isEnd);
        Assert.False(win.shengliPanel.activeSelf);
        run(2);
        Assert.True(win.shengliPanel.activeSelf);
        Assert.InRange(cam.transform.position.x, 8.5f, 9.1f);
    }

    // ---------------- world behaviours ----------------
    [Fact]
    public void OrganDropsOnceAndLiftsTurnWhileTheirSeatsStayLevel()
    {
        Door organ = make<Door>("organ");
        BoxCollider box = organ.gameObject.AddComponent<BoxCollider>();
        Rigidbody body = organ.gameObject.AddComponent<Rigidbody>();
        body.isKinematic = true;
        organ.OrganDropForce = new Vector3(0, 0, 100);
        Lift3Control lift = make<Lift3Control>("lift");
        lift.addRotation = 90;
        Lift3ItemControl seat = make<Lift3ItemControl>("seat", Vector3.right, lift.transform);
        // The second Drop changes nothing more. The collider is off, gravity is on, and the force
        // of 100 on z leaves a velocity of 2 on z.
        organ.Drop();
        organ.Drop();
        Assert.False(box.enabled || body.isKinematic || !body.useGravity);
        Assert.Equal((RigidbodyConstraints.None, new Vector3(0, 0, 2)), (body.constraints, body.velocity));
        Assert.Contains(log, l => l.Contains("organ oranBase.shoutDown is null!"));
        run(1);
        // addRotation 90 turns the lift 90° in 1 s while the seat keeps an identity rotation. By
        // about 10 s the body is frozen.
        Assert.Equal(90, lift.transform.eulerAngles.z, 0);
        Assert.Equal(Quaternion.identity, seat.transform.rotation);
        run(9.1f);
        Assert.Equal(RigidbodyConstraints.FreezeAll, body.constraints);
    }

    [Fact]
    public void RolesFlyWhenClickedAndLandBackToIdle()
    {
        Animator animator = make<Animator>("role");
        RoleAniCtro role = animator.gameObject.AddComponent<RoleAniCtro>();
        ClickMe clickMe = make<ClickMe>("clickMe");
        clickMe.roleAniCtro = role;
        UnityEngine.Random.InitState(2);   // the shop roles draw 0.77, then 0.40
        Animator[] shop = { make<Animator>("shop0", default, make<Transform>("stand0")), make<Animator>("shop1", default, make<Transform>("stand1")) };
        foreach (Animator a in shop) a.gameObject.AddComponent<ShopRoleAniCtro>();
        clickMe.gameObject.SendMessage("OnMouseUp");   // ClickMe hands the click on to the role
        Assert.Equal("Fly", animator.state);
        animator.Play("FlyLoop");
        // A click during FlyLoop does not start the fly again. Moving the role down to y -10
        // returns it to Idle.
        role.gameObject.SendMessage("OnMouseUp");
        run(0.1f);
        Assert.Equal("FlyLoop", animator.state);
        role.transform.localPosition = new Vector3(0, -10, 0);
        run(0.1f);
        Assert.Equal("Idle", animator.state);
        // a shop role flies (raised 0.8) when its draw is over one half
        Assert.Equal(new[] { "Fly", "Idle" }, shop.Select(a => a.state));
        Assert.Equal(new[] { 0.8f, 0 }, shop.Select(a => a.transform.parent.position.y));
    }

    static GameObject chunk(string name, float width)
    {
        var c = new GameObject(name);
        c.AddComponent<BoxCollider2D>();
        // part3 and part4 mark the chunk's two ends: with width 100 they sit at +50 and -50.
        for (int i = 0; i < 5; i++) make<Transform>("part" + i, new Vector3(i == 3 ? width / 2 : i == 4 ? -width / 2 : 0, 0, 0), c.transform);
        return c;
    }

    [Fact]
    public void ChunksChainOnAndGoBehindThePlayerCleanAndDestroyMTidyUp()
    {
        Transform player = make<Transform>("player");
        player.tag = "Player";
        Changjing2Manager manager = make<Changjing2Manager>("chunks");
        manager.changjing = new[] { Engine.prefab(chunk("chunk", 100)) };
        manager.changjing[0].AddComponent<Changjing2>();
        chunk("first", 100).transform.SetParent(manager.transform);
        manager.transform.GetChild(0).gameObject.AddComponent<Changjing2>();
        Transform litter = make<Clean>("litter").transform;
        // Of the 101 children, the first 50 are removed, leaving 51 that start at bit50.
        for (int i = 0; i < 101; i++) make<Transform>("bit" + i, default, litter);
        make<DestroyM>("short-lived");
        run(0.1f);
        manager.GenerateNew();
        run(0.1f);
        manager.GenerateNew();
        // Each new chunk is placed one width after the last: 0, 100, 200.
        Assert.Equal(new[] { 0f, 100, 200 }, manager.transform.Cast<Transform>().Select(t => t.position.x));
        Assert.Equal((51, "bit50"), (litter.childCount, litter.GetChild(0).name));
        // At 350 the chunk at 0 is gone. At 550 all three are gone and one new chunk follows at
        // 300.
        player.position = new Vector3(350, 0, 0);
        run(1);
        Assert.Equal(new[] { 100f, 200 }, manager.transform.Cast<Transform>().Select(t => t.position.x));
        player.position = new Vector3(550, 0, 0);
        run(1);
        Assert.Equal(new[] { 300f }, manager.transform.Cast<Transform>().Select(t => t.position.x));   // none left: a new one follows the last
        Assert.Null(GameObject.Find("short-lived"));
    }

    [Fact]
    public void TopsSpinDownBumpOthersAndTestBehavioursReport()
    {
        tuoluoTest top = make<tuoluoTest>("top");
        Rigidbody body = top.gameObject.AddComponent<Rigidbody>();
        Collider self = top.gameObject.AddComponent<CharacterController>();
        tuoluo2Test spinner = make<tuoluo2Test>("spinner", new Vector3(10, 0, 0));
        top.tf_tl = spinner.transform;
        TestPlayer tester = make<TestPlayer>("tester", new Vector3(20, 0, 0));
        tester.rig = tester.gameObject.AddComponent<Rigidbody>();
        make<JiTest>("ji", new Vector3(30, 0, 0)).gameObject.AddComponent<CharacterController>();
        make<BoxCollider>("gate", new Vector3(30, 0, 0)).isTrigger = true;
        Engine.step(1f / 45);
        Engine.step(1f / 45);
        // Speed falls by 1 each frame from 3000 and the spinner angle by 0.1 from 100. At 0.1 per
        // frame, 99.8 reaches 0 after 998 frames, about 22.2 s, within the 23 s run below.
        Assert.Equal((2998, 99.8f), (top.speed, (float)Math.Round(spinner.angle, 3)));
        // The yaw is the sum of each frame's speed over 45: (2999 + 2998) / 45 ≈ 133.27°.
        Assert.Equal((2999 + 2998) / 45f, top.transform.eulerAngles.y, 2);
        Assert.Equal(new Vector3(0, 20, 0), tester.rig.angularVelocity);
        Assert.Contains("gate", log);
        run(23);
        Assert.Equal(0, spinner.angle);

        // a top bumping anything but the player pushes both apart
        Collider other = make<BoxCollider>("wall");
        other.gameObject.AddComponent<Rigidbody>();
        // The collision with the tag "Player" pushes nothing. With "Untagged", the top gets 10
        // along the normal and the other body -8.
        foreach (string tag in new[] { "Player", "Untagged" })
        {
            other.tag = tag;
            Engine.call(top, "OnCollisionEnter", new Collision { contacts = new[] { new ContactPoint { thisCollider = self, otherCollider = other, normal = Vector3.right } } });
        }
        Assert.Equal(new Vector3(10, 0, 0), body.velocity);
        Assert.Equal(new Vector3(-8, 0, 0), other.GetComponent<Rigidbody>().velocity);
        // the ground has no Rigidbody: only the top is pushed
        Engine.call(top, "OnCollisionEnter", new Collision { contacts = new[] { new ContactPoint { thisCollider = self, otherCollider = make<BoxCollider>("ground"), normal = Vector3.up } } });
        // The ground has no body, so only the top gets 10 along up, and the other collider's name
        // is logged.
        Assert.Equal(new Vector3(10, 10, 0), body.velocity);
        Assert.Contains("对方碰撞器ground", log);
    }

    [Fact]
    public void EffectTriggersOpenReopenAndCloseOnceAndShieldRunsOnItsAnimator()
    {
        Animator model = make<Animator>("model", default, make<Transform>("effect"));
        EffectBase effect = model.transform.parent.gameObject.AddComponent<EffectBase>();
        // A second open while open sends "closetoopen". The second close sends nothing.
        effect.open(); effect.open(); effect.close(); effect.close();
        Assert.Equal(new[] { "open", "closetoopen", "close" }, model.triggers);
        ShieldEffect shield = make<ShieldEffect>("shield");
        shield.animator = shield.gameObject.AddComponent<Animator>();
        shield.isOpen = true;
        run(0.1f);
        Assert.DoesNotContain(log, l => l.StartsWith("[error]"));
        // A ShieldEffect made with new has no fields set, so Start logs the unassigned message.
        Engine.call(new ShieldEffect(), "Start");
        Assert.Contains("有未赋值的变量！", log);
    }

    // ---------------- helpers ----------------
    [Fact]
    public void HelpersCarryVectorsScenesRolesSkinsAndRoomSizes()
    {
        // The vector string keeps two decimals joined by ">", so 0.001 becomes "0". RoomType 0 to
        // 3 gives 2, 4, 4 and 0 players, and RoomType is set back to 0 afterwards because it is
        // static.
        Assert.Equal("1.23>-4.57>0", UtilityManager.Vector3ToString(new Vector3(1.234f, -4.567f, 0.001f)));
        Assert.Equal(new Vector3(1.23f, -4.57f, 0), UtilityManager.StringToVector3("1.23>-4.57>0"));
        DataStruct.SceneInfo scene = DataStruct.StringToSceneInfo(DataStruct.SceneInfoToString(new DataStruct.SceneInfo(40, 90)));
        Assert.Equal((40, 90), (scene.markPos, scene.fixedPos));
        RoleInfo role = new RoleInfo("3,花和尚,2,1.5,4,0.3".Split(','));
        Assert.Equal((3, "花和尚", 2, 1.5f, 4f, 0.3f), (role.id, role.name, role.ability, role.gatherPower, role.flyTime, role.rebirthProb));
        GameRunSetting.reset();
        Assert.Equal(new[] { "Player0", "Player1" }, GameRunSetting.getSkinData().Select(p => p.name));
        Assert.All(GameRunSetting.getSkinData(), p => Assert.Equal(4, p.skin.Length));
        Assert.Equal(new[] { 2, 4, 4, 0 }, new[] { 0, 1, 2, 3 }.Select(t => { HttpData.RoomType = t; return HttpData.PlayerNum; }));
        HttpData.RoomType = 0;
        // Flags stand at 0, 40, 330 and 1560 but not at 25 or 310, in step with the flag rate.
        Assert.Equal(new[] { true, false, true, false, true, true }, new[] { 0, 25, 40, 310, 330, 1560 }.Select(BBJShuJu.IsFlag));
    }

    [Fact]
    public void QuadrantsAndTurnDirectionTakeTheShortWayRound()
    {
        // Angle 90 with length 2 gives y 2 and x 0. Angles are normalised before taking the
        // quadrant, so -45 falls in 4 and 405 in 1.
        Assert.Equal(2, UtilityManager.getY_(90, 2), 4);
        Assert.Equal(0, UtilityManager.getX_(90, 2), 4);
        Assert.Equal(135, UtilityManager.getAngle(0, 0, -1, 1), 3);
        Assert.Equal(new[] { 1, 2, 3, 4, 4, 1 }, new[] { 0f, 90, 180, 270, -45, 405 }.Select(UtilityManager.getQuartile));
        // 0: closer than angleMax; 1: toward larger angles; -1: toward smaller ones
        float[,] turns = { { 10, 15, 0 }, { 10, 80, 1 }, { 80, 10, -1 }, { 350, 10, 1 }, { 10, 350, -1 }, { 100, 10, -1 }, { 200, 10, 1 }, { 190, 10, -1 }, { 10, 200, -1 }, { 100, 260, 1 } };
        // angleMax is 10. 350 to 10 turns +1 through 360, and 200 to 10 turns +1 (170° one way
        // against 190° the other). 190 to 10 is exactly 180° apart and turns -1.
        for (int i = 0; i < turns.GetLength(0); i++)
            Assert.Equal(turns[i, 2], UtilityManager.getStartAngelToEndAngleType(turns[i, 0], turns[i, 1], 10));
    }
}
