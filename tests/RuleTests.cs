/*
 * Checks the rules beneath the jobs directly, mostly by calling Manager methods or setting values
 * and then stepping one frame or a tenth of a second. The cases cover the tile roots and alphas
 * for each moon step, both game-over paths, the gauge limits, the camera zones, UIBase binding
 * with a missing child, and the Pressed event. TwoImages is a small UIBase subclass that gives
 * BindImage one name with a child and one without.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The rules, branches and error paths that the jobs rest on.
public class RuleTests : GameTest
{
    [Fact]
    public void StageShowsOneTileRootWithTheAlphasOfEachMoonStep()
    {
        Load("Stage01");
        float[] tileAlpha = { 1, 1, 0.5f, 0.5f, 1, 0.5f, 0.5f, 1, 1 };
        // Both arrays are indexed by moon step. Box alpha rises by 0.2 per step to 0.8 at step 4,
        // then falls back. At step 3, for example, the white root shows with red 1, tile alpha 0.5
        // and Box 0.6.
        float[] boxAlpha = { 0, 0.2f, 0.4f, 0.6f, 0.8f, 0.6f, 0.4f, 0.2f, 0 };
        for (int step = 0; step <= 8; step++)
        {
            Manager.Instance.MoonChanged(step);
            bool white = step >= 3 && step <= 5;
            Assert.Null(Find(white ? "BlackTileRoot" : "WhiteTileRoot"));
            var tile = Find(white ? "WhiteTileRoot" : "BlackTileRoot").GetComponentsInChildren<SpriteRenderer>()[0];
            Assert.Equal((white ? 1 : 0, tileAlpha[step]), (tile.color.r, tile.color.a));
            Assert.Equal(boxAlpha[step], Find<Image>("Box").color.a);
        }
    }

    [Fact]
    public void GameOverRespawnsAtTheCheckpointElseReloadsTheStageOfStagenum()
    {
        Load("Stage01");
        var player = Find("Player");
        var body = player.GetComponent<Rigidbody2D>();
        Manager.Instance.SavePoint(new Vector3(-6, 3, 0));
        // The velocity is made nonzero first so that its reset to zero is visible. With a
        // checkpoint set, GameOver moves the player at once, without a frame.
        body.velocity = new Vector2(3, -7);
        Manager.Instance.GameOver();
        Assert.Equal((-6f, 3f), (player.transform.position.x, player.transform.position.y));
        Assert.Equal((0f, 0f), (body.velocity.x, body.velocity.y));
        Manager.Instance.isCheckPoint = false;
        // Without a checkpoint, stagenum alone picks the stage, so 3 loads Stage03 on the next
        // frame.
        Manager.Instance.stagenum = 3;
        Manager.Instance.GameOver();
        Run(Host.Frame);
        Assert.Equal("Stage03", Host.Scene);
    }

    [Fact]
    public void GaugeAtEitherEndRunsGameOverAndGoesBackToHalf()
    {
        Load("Stage01");
        var player = Find("Player");
        var gauge = Find<Image>("Gage1Black");
        // Each fill sits just inside one end, and the moon step pushes it past that end within 0.1
        // s: step 0 lowers 0.001, step 4 raises 0.999. Either end sends the player back to the
        // checkpoint at x -6 and resets the fill to 0.5.
        foreach (var (moon, fill) in new[] { (0, 0.001f), (4, 0.999f) })
        {
            Manager.Instance.SavePoint(new Vector3(-6, 2, 0));
            player.transform.position = new Vector3(14, 2, 0);
            Manager.Instance.MoonChanged(moon);
            gauge.fillAmount = fill;
            Run(0.1f);
            Assert.Equal(-6, player.transform.position.x);
            Assert.Equal(0.5f, gauge.fillAmount);
        }
    }

    [Fact]
    public void CameraLimiterClampsToTheLowerZoneBelowMinusEightAndTheUpperAbove()
    {
        Load("Stage01");
        var player = Find("Player");
        var camera = Find("Main Camera");
        // With the player below y -8 the camera is held in the lower zone: (-200, -100) gives
        // (-109, -63) and (100, -9) gives (46, -26). Above it, (10, -7) is raised to y 1 and (0,
        // 50) is capped at y 40.
        foreach (var (x, y, cameraX, cameraY) in new[] { (-200f, -100f, -109f, -63f), (100f, -9f, 46f, -26f), (10f, -7f, 10f, 1f), (0f, 50f, 0f, 40f) })
        {
            player.transform.position = new Vector3(x, y, 0);
            Run(Host.Frame);
            Assert.Equal((cameraX, cameraY, -10f), (camera.transform.position.x, camera.transform.position.y, camera.transform.position.z));
        }
    }

    class TwoImages : UIBase
    {
        enum Images { Bound, Missing }

        public Image bound, missing;

        public override bool Init()
        {
            if (!base.Init())
                return false;
            // Binds children by the enum names Bound and Missing, so GetImage for Missing returns
            // null.
            BindImage(typeof(Images));
            bound = GetImage((int)Images.Bound);
            missing = GetImage((int)Images.Missing);
            return true;
        }
    }

    [Fact]
    public void UIBaseLogsAMissingChildAndBindsTheOthers()
    {
        TwoImages ui = null;
        Layout(() =>
        {
            ui = new GameObject("UI").AddComponent<TwoImages>();
            new GameObject("Bound").AddComponent<Image>().transform.SetParent(ui.transform);
        });
        Assert.Equal("Bound", ui.bound.name);
        Assert.Null(ui.missing);
        // The logged line names the missing child right after "Failed to bind(".
        Assert.Contains("Failed to bind(Missing", Output.ToString());
    }

    [Fact]
    public void PressedRunsEachFrameBetweenPointerDownAndUp()
    {
        var target = new GameObject[1];
        Layout(() => target[0] = new GameObject("Button"));
        int runs = 0;
        Action pressed = () => runs++;
        target[0].BindEvent(pressed, UIEvent.Pressed);
        target[0].BindEvent(pressed, UIEvent.Pressed);
        Host.PointerDown(target[0]);
        Run(0.1f);
        Host.PointerUp(target[0]);
        Run(0.1f);
        // The 5 runs all happen while the pointer is held for 0.1 s, and the doubled binding
        // counts once. The frames after PointerUp add none.
        Assert.Equal(5, runs);
    }
}
