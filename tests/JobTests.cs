/*
 * Drives scenes through the Host loop and checks what one behaviour leaves behind in each test:
 * the current scene, image alphas, gauge fill, player physics, pause state, the saved checkpoint
 * and the captured console. Every test starts from the GameTest constructor's reset, loads a scene
 * or a Layout of its own, then alternates input setters with Run, which steps whole frames. A
 * timed transition is checked by asserting just before and just after its moment. Sounds are
 * observed only as "sound: Name" lines in the captured output.
 */
using System;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// One test for each job of ../shared/JOBS.md, started as the program starts it.
public class JobTests : GameTest
{
    [Fact]
    public void TitleButtonFadesToBlackAndLoadsTheStoryFiveSecondsLater()
    {
        Load("Start");
        // Click also runs one frame, so the timings below count from the frame after the click.
        Click("StartButton");
        Assert.Null(Find("StartButton"));
        Run(2.5f);
        Assert.True(Find<Image>("Fade").color.a >= 0.99f);
        // After 2.5 + 2.4 = 4.9 s the scene is still Start, and after 5.1 s it is Next, so the
        // load falls in that 0.2 s window.
        Run(2.4f);
        Assert.Equal("Start", Host.Scene);
        Run(0.2f);
        Assert.Equal("Next", Host.Scene);
    }

    [Fact]
    public void StoryFadesInItsImagesAndItsButtonStartsANewGameAtStage01()
    {
        // Starting from 4 lets the last assertion show that the story button resets stagenum to 1
        // rather than keeping it.
        Manager.Instance.stagenum = 4;
        Load("Next");
        Run(1.4f);
        Assert.Equal(0, Find<Image>("Story1").color.a);
        // Story1 becomes visible between 1.4 s and 1.6 s, while Story2 is still fully transparent
        // at 1.6 s and visible by 3.6 s.
        Run(0.2f);
        Assert.True(Find<Image>("Story1").color.a > 0);
        Assert.Equal(0, Find<Image>("Story2").color.a);
        Run(2f);
        Assert.True(Find<Image>("Story2").color.a > 0);
        Click("NextButton");
        Assert.Null(Find("NextButton"));
        // The fade is past 0.9 at 1.9 s after the click, and the stage loads between 1.9 s and 2.1
        // s.
        Run(1.9f);
        Assert.True(Find<Image>("Fade").color.a > 0.9f);
        Assert.Equal("Next", Host.Scene);
        Run(0.2f);
        Assert.Equal("Stage01", Host.Scene);
        Assert.Equal(1, Manager.Instance.stagenum);
    }

    [Fact]
    public void EndingFadesAtFiveSecondsAndReturnsToStartAtEight()
    {
        Load("Ending");
        // Ending's alpha is still 0 at 4.9 s and above 0 at 5.1 s; the return to Start falls
        // between 7.9 s and 8.1 s.
        Run(4.9f);
        Assert.Equal(0, Find<Image>("Ending").color.a);
        Run(0.2f);
        Assert.True(Find<Image>("Ending").color.a > 0);
        Run(2.8f);
        Assert.Equal("Ending", Host.Scene);
        Run(0.2f);
        Assert.Equal("Start", Host.Scene);
    }

    [Fact]
    public void PlayerRunsJumpsAndLands()
    {
        Load("Stage01");
        var player = Find("Player");
        var animator = player.GetComponent<Animator>();
        Host.SetAxis("Horizontal", -1);
        Run(1f);
        // Holding Horizontal at -1 for one second moves the player left and flips the sprite. It
        // also sets State 1, which becomes 2 after the jump and 0 again after landing.
        Assert.InRange(player.transform.position.x, -5f, -4.8f);
        Assert.True(player.GetComponent<SpriteRenderer>().flipX);
        Assert.Equal(1, animator.GetInteger("State"));
        Host.SetAxis("Horizontal", 0);
        Host.SetButton("Jump", true);
        // One frame of Jump is enough to set an upward velocity of exactly 12.
        Run(Host.Frame);
        Host.SetButton("Jump", false);
        Assert.Equal(12f, player.GetComponent<Rigidbody2D>().velocity.y);
        Assert.Equal(2, animator.GetInteger("State"));
        Assert.Contains("sound: JumpSound", Output.ToString());
        Run(3f);
        Assert.Contains("sound: LandingSound", Output.ToString());
        Assert.Equal(0, animator.GetInteger("State"));
        // The Bgm line comes from the scene's own AudioSource, which must also be set to loop.
        Assert.Contains("sound: Bgm", Output.ToString());
        Assert.True(Find<AudioSource>("Bgm").loop);
    }

    [Fact]
    public void GaugeFallsOnBlackTilesAndRisesOnWhite()
    {
        Load("Stage01");
        var gauge = Find<Image>("Gage1Black");
        Run(1f);
        // Over the first second on the starting moon the fill drops to about 0.465. After
        // MoonChanged(4), a step in the white range 3 to 5, one more second brings it back to
        // about 0.5.
        Assert.InRange(gauge.fillAmount, 0.46f, 0.47f);
        Manager.Instance.MoonChanged(4);
        Run(1f);
        Assert.InRange(gauge.fillAmount, 0.49f, 0.51f);
    }

    [Fact]
    public void EscapePausesAndResumes()
    {
        Load("Stage01");
        string[] menu = { "Menu", "Restart", "Exit" };
        // Press holds the key for one frame and then releases it for one, so each call is a single
        // fresh press and the two calls toggle the pause.
        Press(KeyCode.Escape);
        Assert.Equal(0, Time.timeScale);
        Assert.True(Manager.Instance.isPause);
        Assert.All(menu, name => Assert.NotNull(Find(name)));
        Press(KeyCode.Escape);
        Assert.Equal(1, Time.timeScale);
        Assert.False(Manager.Instance.isPause);
        Assert.All(menu, name => Assert.Null(Find(name)));
    }

    [Fact]
    public void RestartUnpausesAndReloadsItsStage()
    {
        Load("Stage02");
        var player = Find("Player");
        Press(KeyCode.Escape);
        // The old Player reference is compared with == because the variable still holds it. The
        // test expects the destroyed object to compare equal to null once the stage has reloaded.
        Click("Restart");
        Assert.Equal(1, Time.timeScale);
        Assert.False(Manager.Instance.isPause);
        Assert.Equal("Stage02", Host.Scene);
        Assert.True(player == null);
    }

    [Fact]
    public void ExitQuits()
    {
        Load("Stage01");
        Press(KeyCode.Escape);
        Click("Exit");
        Assert.True(Host.Quitting);
        // The quit message is matched by one word it contains.
        Assert.Contains("종료", Output.ToString());
    }

    [Fact]
    public void CheckPointSavesTheSpotAboveIt()
    {
        Load("Stage01");
        Find("Player").transform.position = new Vector3(4, 2, 0);
        Run(Host.Frame);
        Assert.True(Manager.Instance.isCheckPoint);
        Assert.Equal(4, PlayerPrefs.GetFloat("savedX"));
        // savedY is 4 while the player stands at y 2, so the stored point is not the player's own
        // position.
        Assert.Equal(4, PlayerPrefs.GetFloat("savedY"));
        Assert.Contains("sound: CheckSound", Output.ToString());
    }

    [Fact]
    public void DeathLinePlaysItsSoundAndReloadsTheStageASecondLater()
    {
        Load("Stage01");
        var player = Find("Player");
        player.transform.position = new Vector3(21, -17.5f, 0);
        Run(Host.Frame);
        Assert.Contains("sound: DeadSound", Output.ToString());
        Run(0.9f);
        // The old player still exists 0.9 s after the sound and is gone by 1.1 s, and the scene is
        // then a fresh Stage01.
        Assert.True(player != null);
        Run(0.2f);
        Assert.True(player == null);
        Assert.Equal("Stage01", Host.Scene);
    }

    [Fact]
    public void EndPointsLeadThroughTheStagesToTheEndingAndClearTheCheckpoint()
    {
        Load("Stage01");
        foreach (var (next, stagenum) in new[] { ("Stage02", 2), ("Stage03", 3), ("Ending", 4) })
        {
            // A checkpoint is saved before each end point so that the checks below can see it
            // cleared. The same spot (62, 2) reaches the end point in every stage. Player is
            // looked up again on each pass because every load creates a new one.
            Manager.Instance.SavePoint(new Vector3(1, 1, 0));
            Find("Player").transform.position = new Vector3(62, 2, 0);
            Run(Host.Frame);
            Assert.Equal(next, Host.Scene);
            Assert.Equal(stagenum, Manager.Instance.stagenum);
            Assert.False(Manager.Instance.isCheckPoint);
            // GetFloat gives 0 both for a deleted key and for a stored 0, so this check does not
            // tell the two apart.
            Assert.Equal(0, PlayerPrefs.GetFloat("savedX"));
        }
    }

    [Fact]
    public void MoonStepsThereAndBackAndStageFollows()
    {
        Load("Stage01");
        Find("Player").transform.position = new Vector3(-6, 2, 0);
        Run(0.1f);
        // The moon steps from 0 up to 8 and back down to 0. Steps 0, 4 and 8 last 9 s and the
        // others 3 s, and each check falls 0.1 s into its step. For example, after 9 s on step 0
        // the next check, at 9.1 s, must see step 1.
        foreach (int step in new[] { 0, 1, 2, 3, 4, 5, 6, 7, 8, 7, 6, 5, 4, 3, 2, 1, 0 })
        {
            Assert.Equal(step, Enumerable.Range(0, 9).Single(i => Find<Image>("Moon0" + i).color.a == 1));
            // The current moon image is the only one at alpha 1, and an inactive one sits at 0.3.
            // Moon01 is checked on step 0 and Moon00 on every other step.
            Assert.Equal(0.3f, Find<Image>("Moon0" + (step == 0 ? 1 : 0)).color.a);
            Assert.Equal(step >= 3 && step <= 5, Find("WhiteTileRoot") != null);
            Run(step % 4 == 0 ? 9 : 3);
        }
    }

    [Fact]
    public void ItemsAreDestroyedAndFillTheSlot()
    {
        Load("Stage01");
        var player = Find("Player");
        foreach (var (item, shade) in new[] { ("Item", 1f), ("BlackItem", 0f) })
        {
            var itemObject = Find(item);
            // One unit above the item is close enough to pick it up on the next frame.
            player.transform.position = itemObject.transform.position + new Vector3(0, 1, 0);
            Run(Host.Frame);
            Assert.True(itemObject == null);
            Assert.Equal(shade, Find<Image>("ItemSlot").color.r);
            // The count reads 1 after each pickup, and one more black item makes it 2, so a change
            // of colour restarts the count instead of adding to it.
            Assert.Equal("1", Find<TextMeshProUGUI>("ItemCount").text);
        }
        Manager.Instance.SetItem(GameItemColor.Black);
        Assert.Equal("2", Find<TextMeshProUGUI>("ItemCount").text);
    }

    [Fact]
    public void CameraFollowsThePlayer()
    {
        Load("Stage01");
        // The camera is a new object rather than the scene's own, so its position comes only from
        // the player it follows.
        var camera = new GameObject("Camera").AddComponent<CameraController>();
        Find("Player").transform.position = new Vector3(-7, 3, 0);
        Run(Host.Frame);
        var position = camera.transform.position;
        Assert.Equal((-7f, -10f), (position.x, position.z));
        // x follows the player exactly and z is fixed at -10, while y only has to land within 0.1
        // below the player's 3.
        Assert.InRange(position.y, 2.9f, 3f);
    }

    [Fact]
    public void MovingPlatformCarriesThePlayerUntilItLeaves()
    {
        Load("Stage01");
        var player = Find("Player").transform;
        var platform = Find("MovePlatform").transform;
        player.position = new Vector3(30, 8.5f, 0);
        // Dropped at (30, 8.5), the player lands on the platform and is parented to it, so after 5
        // s both are near x 36. Holding Jump for 0.2 s then unparents the player.
        Run(5f);
        Assert.InRange(platform.position.x, 35.8f, 36.1f);
        Assert.Equal(platform, player.parent);
        Assert.InRange(player.position.x, 35.7f, 36.1f);
        Host.SetButton("Jump", true);
        Run(0.2f);
        Assert.Null(player.parent);
    }

    [Fact]
    public void MovingTileTurnsEveryTwoSeconds()
    {
        Load("Stage01");
        var tile = Find("Movetile").transform;
        Run(1f);
        // The checks at 1 s and 3 s are the same distance either side of the turn at 2 s, so both
        // see the same x.
        Assert.InRange(tile.position.x, 48.5f, 48.62f);
        Run(2f);
        Assert.InRange(tile.position.x, 48.5f, 48.62f);
    }

    [Fact]
    public void DoubleJumpSpendsOneJumpAPressAndSquareRefills()
    {
        // body is filled in by the Layout callback when the scene loads, so it is read only after
        // Layout returns. Gravity 0 keeps each jump's velocity unchanged until the next check.
        Rigidbody2D body = null;
        Layout(() =>
        {
            var player = new GameObject("Player");
            player.transform.position = new Vector3(0, 10, 0);
            player.AddComponent<BoxCollider2D>();
            body = player.AddComponent<Rigidbody2D>();
            body.gravityScale = 0;
            player.AddComponent<Player>().myPlayer = player.GetComponent<Player>();
            new GameObject("Square").AddComponent<BoxCollider2D>().transform.position = new Vector3(0, -1, 0);
        });
        Host.SetAxis("Horizontal", 1);
        Run(0.1f);
        Assert.True(body.velocity.x > 0);
        Run(3f);
        // After 3 s of holding right, the horizontal speed stays between 0.1 and 5.
        Assert.InRange(body.velocity.x, 0.1f, 5f);
        body.velocity = new Vector2(0, 0);
        Host.SetAxis("Horizontal", 0);
        // Each release of UpArrow adds 20 to the vertical velocity, so the totals are 20, then 40.
        // The third press adds nothing, because both jumps are spent while the player is not
        // touching Square.
        foreach (float expected in new[] { 20f, 40f, 40f })
        {
            Host.SetKey(KeyCode.UpArrow, true);
            Run(0.1f);
            Host.SetKey(KeyCode.UpArrow, false);
            Run(Host.Frame);
            Assert.Equal(expected, body.velocity.y, 3);
        }
        body.velocity = new Vector2(0, 0);
        // At y 0 the player touches Square at y -1, and the jumps refill, so a single press gives
        // 20 again.
        body.transform.position = new Vector3(0, 0, 0);
        Press(KeyCode.UpArrow);
        Assert.Equal(20f, body.velocity.y, 3);
    }

    [Fact]
    public void HomeHudBindsItsImagesAndRegisters()
    {
        UIHome home = null;
        Layout(() =>
        {
            var ui = new GameObject("UIHome");
            // The children carry the names that UIHome binds. A missing one would leave a "Failed
            // to bind" line in the output.
            foreach (var name in new[] { "Moon", "Object", "GageLeft", "GageRight", "BlackMeter" })
                new GameObject(name).AddComponent<Image>().transform.SetParent(ui.transform);
            home = ui.AddComponent<UIHome>();
        });
        Assert.Same(home, Manager.Instance.HomeUI);
        Assert.DoesNotContain("Failed to bind", Output.ToString());
    }

    [Fact]
    public void BoundEventsRunOnceForEachPointerEvent()
    {
        // Each action is bound twice for its event. One Host.Click, which fires click, down and
        // up, must still run each action once, so a repeated binding does not add a second run.
        var target = new GameObject[1];
        Layout(() => target[0] = new GameObject("Button"));
        var runs = new int[3];
        Action click = () => runs[0]++, down = () => runs[1]++, up = () => runs[2]++;
        foreach (var (action, evt) in new[] { (click, UIEvent.Click), (down, UIEvent.PointerDown), (up, UIEvent.PointerUp) })
        {
            target[0].BindEvent(action, evt);
            target[0].BindEvent(action, evt);
        }
        Host.Click(target[0]);
        Run(Host.Frame);
        Assert.Equal(new[] { 1, 1, 1 }, runs);
    }
}
