/*
 * Checks components the scene's scripts never place: each test adds objects under the scene root,
 * attaches components, advances time with Run commands or Host.RunFrame, and asserts on time
 * scale, velocities, transforms, mesh colours, UI text and which objects are active. GameTest
 * supplies the scene, the command runner and helpers such as Get, US and StartPlaying, built
 * afresh for each test.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Jobs 27 to 34: components no script places are added to the scene's objects, as a scene would.</summary>
public class ComponentTests : GameTest
{
    /// <summary>
    /// Puts a named object with a RectTransform under the scene's root at (x, y, 0); y defaults to
    /// 0, so added objects usually lie along x.
    /// </summary>
    GameObject Add(string name, float x, float y = 0)
    {
        var added = new GameObject(name, typeof(RectTransform));
        added.transform.SetParent(game.Root.transform);
        added.transform.position = new Vector3(x, y, 0);
        return added;
    }

    [Fact]
    public void Job27_PlayerEnteringAChangerSlowsTimeAndANormalerRestoresIt()
    {
        // Starting at 0.5 makes the first check mean something: with both zones empty, the scale
        // is expected to read 1.
        Time.timeScale = 0.5f;
        GameObject slow = Add("SlowZone", 5);
        slow.AddComponent<Collider>();
        slow.AddComponent<TimeScaleChanger>();
        Run("wait 0.02");
        Assert.Equal(1, Time.timeScale);
        GameObject normal = Add("NormalZone", 10);
        normal.AddComponent<Collider>();
        normal.AddComponent<TimeScaleNormaler>();
        // Rock1, not the car, enters the slow zone at x 5 first; the scale must stay 1, so only
        // the car should trigger the change.
        game.Find("Rock1").AddComponent<Collider>();
        game.Find("Rock1").SetActive(true);
        Run("move Rock1 5 0");
        Assert.Equal(1, Time.timeScale);
        game.Find("Car1").AddComponent<Collider>();
        // The car at x 5 is inside the slow zone and is expected to give 0.2; at x 10, inside the
        // normal zone, the scale is expected back at 1.
        Run("move Car1 5 0");
        Assert.Equal(0.2f, Time.timeScale);
        Run("move Car1 10 0");
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void Job28_ExplosionPushesEveryBodyInRangeButThePlayer()
    {
        Rigidbody Body(string name, float x, string tag = "Untagged")
        {
            GameObject body = Add(name, x);
            body.tag = tag;
            body.AddComponent<Collider>();
            return body.AddComponent<Rigidbody>();
        }
        // Player at 1 and Near at 2 both lie close to the bomb at 0, so only the Player tag keeps
        // the player still; Far at 9 is expected to be out of range.
        Rigidbody player = Body("Player", 1, "Player"), near = Body("Near", 2), far = Body("Far", 9);
        Add("Bomb", 0).AddComponent<Player_Explosion>();
        Run("wait 0.02");
        Assert.Equal(Vector3.zero, player.velocity);
        // Near is 2 units along +x from the bomb, so the push is expected along x at speed 6,
        // compared to 3 decimals.
        Assert.Equal(6, near.velocity.x, 3);
        Assert.Equal(Vector3.zero, far.velocity);
    }

    [Fact]
    public void Job29_MovesAndRotatesTowardsTheTargetAndBackBetweenThresholds()
    {
        var mover = Add("Mover", 0).AddComponent<MoveRotateAnimation>();
        mover.moveOrRotateCondition = 1;
        mover.condition = 1;
        mover.moveSpeed = 3;
        mover.target_Pos = 10;
        mover.posToIevertDirectionMax = 9;
        mover.posToIevertDirectionMin = 1;
        var turner = Add("Turner", 0).AddComponent<MoveRotateAnimation>();
        turner.moveOrRotateCondition = 2;
        turner.condition = 5;
        turner.rotationSpeed = 3;
        turner.target_Angle = 90;
        turner.angToInvertDeirectionMax = 80;
        turner.angToInvertDeirectionMin = 10;
        // Conditions 1, 3 and 5 in that order are expected to make tilted[i] turn about axis i (x,
        // y, z), each starting at 30 degrees on all three axes.
        MoveRotateAnimation[] tilted = new[] { 1, 3, 5 }.Select(condition =>
        {
            var one = Add("Tilted", 0).AddComponent<MoveRotateAnimation>();
            one.transform.rotation = Quaternion.Euler(30, 30, 30);
            (one.moveOrRotateCondition, one.condition, one.rotationSpeed, one.target_Angle) = (2, condition, 3, 60);
            (one.angToInvertDeirectionMax, one.angToInvertDeirectionMin) = (55, 35);
            return one;
        }).ToArray();
        var xs = new List<float>();
        var angles = new List<float>();
        var poses = new List<float[][]>();
        for (int frame = 0; frame < 400; frame++)
        {
            Host.RunFrame();
            xs.Add(mover.transform.position.x);
            angles.Add(turner.transform.rotation.eulerAngles.z);
            poses.Add(tilted.Select(t => t.transform.rotation.eulerAngles).Select(e => new[] { e.x, e.y, e.z }).ToArray());
        }
        // turn is the frame of the largest x; the lowest x after it shows the mover came back
        // below its 1 threshold, and a last x above that lowest shows it turned forwards again.
        int turn = xs.IndexOf(xs.Max());
        Assert.InRange(xs.Max(), 9, 10);
        Assert.InRange(xs.Skip(turn).Min(), 0, 1);
        Assert.True(xs.Last() > xs.Skip(turn).Min());
        int turnBack = angles.IndexOf(angles.Max());
        Assert.InRange(angles.Max(), 80, 90);
        Assert.InRange(angles.Skip(turnBack).Min(), 0, 10);
        for (int axis = 0; axis < 3; axis++)
        {
            // turning is the angle of tilted[axis] about its own axis in each frame: it should
            // peak between 55 and 60, then fall to between 30 and 35.
            float[] turning = poses.Select(pose => pose[axis][axis]).ToArray();
            int top = System.Array.IndexOf(turning, turning.Max());
            Assert.InRange(turning.Max(), 55, 60);
            Assert.InRange(turning.Skip(top).Min(), 30, 35);
            // The next axis along (x to y, y to z, z to x) must hold 30 within half a degree in
            // every frame.
            Assert.All(poses, pose => Assert.InRange(pose[axis][(axis + 1) % 3], 29.5f, 30.5f));
        }
    }

    [Fact]
    public void Job30_OnClickAnimationPlaysForwardsOrBackwardsFromItsEnd()
    {
        var animation = Get<Animation>("PlayButton");
        Run("OnClickAnimation.PlayOnClick");
        Assert.True(animation.IsPlaying("ButtonPress"));
        Assert.Equal(1, animation["ButtonPress"].speed);
        Get<OnClickAnimation>("PlayButton").reverse = true;
        Run("OnClickAnimation.PlayOnClick");
        Assert.Equal(-1, animation["ButtonPress"].speed);
        // Reversed, the clip is expected to run at speed -1 from its end, time 0.3.
        Assert.Equal(0.3f, animation["ButtonPress"].time);
    }

    [Fact]
    public void Job31_FontSizeIsScreenWidthOverRatio()
    {
        StartPlaying();
        // 96 on the default 1920-wide screen means a ratio of 20; at width 1080, 1080 / 20 gives
        // 54.
        Assert.Equal(96, Get<Text>("ScoreText").fontSize);
        Host.SetScreen(1080, 1920);
        Run("wait 0.02");
        Assert.Equal(54, Get<Text>("ScoreText").fontSize);
    }

    [Fact]
    public void Job32_GradientColoursVerticesFromEndToStart()
    {
        var gradient = Add("Title", 0).AddComponent<Gradient>();
        VertexHelper Mesh(params Vector3[] positions)
        {
            var helper = new VertexHelper();
            foreach (Vector3 position in positions)
            {
                helper.AddVert(new UIVertex { position = position, color = Color.red });
            }
            return helper;
        }
        byte[] Greys(VertexHelper helper) => Enumerable.Range(0, helper.currentVertCount).Select(i =>
        {
            var vertex = new UIVertex();
            helper.PopulateUIVertex(ref vertex, i);
            return vertex.color.g;
        }).ToArray();

        VertexHelper vertical = Mesh(new Vector3(0, 0), new Vector3(0, 10), new Vector3(0, 5));
        gradient.ModifyMesh(vertical);
        // Every vertex starts red, whose green is 0; for y from 0 to 10, the vertex at 0 gets
        // green 0, the one at 10 gets 255, and the one at 5, halfway, gets 127.
        Assert.Equal(new byte[] { 0, 255, 127 }, Greys(vertical));

        gradient.GradientType = Gradient.Type.Horizontal;
        gradient.Offset = 0.5f;
        VertexHelper horizontal = Mesh(new Vector3(0, 3), new Vector3(10, 3));
        gradient.ModifyMesh(horizontal);
        // Offset 0.5 is expected to halve the range: x from 0 to 10 gives greens 0 to 127.
        Assert.Equal(new byte[] { 0, 127 }, Greys(horizontal));

        gradient.enabled = false;
        VertexHelper untouched = Mesh(new Vector3(0, 0), new Vector3(0, 10));
        gradient.ModifyMesh(untouched);
        Assert.Equal(new byte[] { 0, 0 }, Greys(untouched));
    }

    [Fact]
    public void Job33_SmallUiPieces()
    {
        Run("wait 1", "StartUpPanel.Play_ofSTartUpPanel", "wait 0.4");
        game.Find("GameOver").SetActive(true);
        Assert.Contains(Get<Text>("GameOverWord").text, new[] { "AWESOME!", "GOOD JOB!", "KEEP GOING!", "GREAT!", "NICE!", "BRAVOOO!" });

        Assert.Contains("+ThreeTwoOneGo", Run("GamePlayRelated.ActivateThreeTwoOneGo"));
        // Each one-second wait must print exactly one ThreeTwoOneGo line (Single throws
        // otherwise): 3, 2, 1, Go!, and then its deactivation.
        Assert.Equal(new[] { "ThreeTwoOneGo: 3", "ThreeTwoOneGo: 2", "ThreeTwoOneGo: 1", "ThreeTwoOneGo: Go!", "-ThreeTwoOneGo" },
            Enumerable.Range(0, 5).Select(_ => Run("wait 1").Split('\n').Single(line => line.Contains("ThreeTwoOneGo"))));

        Run("GameManager.NotificationPanelActivate Hi", "wait 1.5");
        // Switched off by hand between the two calls, the panel must hide again within 2 seconds
        // of the second call.
        game.Find("NotificationPanel").SetActive(false);
        Run("GameManager.NotificationPanelActivate Hi again", "wait 1.5");
        Assert.Contains("-NotificationPanel", Run("wait 0.5"));

        var plusOnes = Get<PlusOnesParent>("PlusOnes");
        Transform at = game.Find("Coin1").transform;
        GameObject[] pool = Enumerable.Range(1, 3).Select(n => game.Find($"PlusOne{n}")).ToArray();
        // Each call must show exactly one pooled object, turned off before the next call; the
        // order shows the pool starts at its second entry and wraps back to the first.
        Assert.Equal(new[] { "PlusOne2", "PlusOne3", "PlusOne1" }, Enumerable.Range(0, 3).Select(_ =>
        {
            plusOnes.ActivatePlusOne(at);
            GameObject shown = pool.Single(p => p.activeSelf);
            shown.SetActive(false);
            return shown.name;
        }));
    }

    [Fact]
    public void Job34_UniversalHelpers()
    {
        GameObject[] boxes = US.gm.gamePlayRelated.gameOver.doubleCoins_shareHighScore_rateTheGamePls_sendYourFeedback;
        bool[] Active() => boxes.Select(b => b.activeSelf).ToArray();
        US.ForEachActivateDeactivate(boxes, true);
        Assert.Equal(new[] { true, true, true, true }, Active());
        US.DeactivateAllAndActivateOnlyOneOfTheArray(boxes, 2);
        Assert.Equal(new[] { false, false, true, false }, Active());
        // Index 4 is past the end of the four boxes: the call must not throw, and box 2 stays the
        // only one active.
        US.DeactivateAllAndActivateOnlyOneOfTheArray(boxes, 4);
        Assert.Equal(new[] { false, false, true, false }, Active());
        // Forward from 3 wraps to 0, and back from 0 wraps to 3; tracked holds the new index after
        // each call.
        int tracked = 3;
        US.ActivateGameObjectsOneByOneAndLoopsThroughTheArray(boxes, false, ref tracked);
        Assert.Equal(new[] { true, false, false, false }, Active());
        Assert.Equal(0, tracked);
        US.ActivateGameObjectsOneByOneAndLoopsThroughTheArray(boxes, true, ref tracked);
        Assert.Equal(new[] { false, false, false, true }, Active());
        Assert.Equal(3, tracked);
        US.ActivateOneRandomGameObjectOfAnArray(boxes);
        // From one active box, exactly one more must come on, so the random pick has to land on a
        // box that was off.
        Assert.Equal(2, Active().Count(a => a));
        GameObject[] allShown = { Add("Shown1", 0), Add("Shown2", 0) };
        // allShown holds objects left active as created; the 5 second limit checks the call still
        // returns when no entry is off.
        Assert.True(System.Threading.Tasks.Task.Run(() => US.ActivateOneRandomGameObjectOfAnArray(allShown)).Wait(5000));
        US.DeactivateOneGameObjectActivateAnotherGameObject(boxes[3], boxes[0]);
        Assert.True(boxes[0].activeSelf && !boxes[3].activeSelf);
        US.DeactivateAllGameObjectsOfOneArrayAndActivateAllOfOtherArray(boxes.Take(2).ToArray(), boxes.Skip(2).ToArray());
        Assert.Equal(new[] { false, false, true, true }, Active());
        US.ResetAllGameObjectsPositionOfanArryToSpecifiedPos(boxes, new Vector3(1, 2, 3));
        Assert.All(boxes, b => Assert.Equal((false, new Vector3(1, 2, 3)), (b.activeSelf, b.transform.localPosition)));
        boxes[0].SetActive(true);
        US.ResetAndDeactivateAGAmeObject(boxes[0].transform);
        // From (1, 2, 3), the expected (1, 2, 0) shows that only z is reset.
        Assert.Equal((false, new Vector3(1, 2, 0)), (boxes[0].activeSelf, boxes[0].transform.localPosition));

        Text[] texts = { Get<Text>("FinalScoreText"), Get<Text>("FinalCoinsText") };
        US.SetTextToEachTextOfTextArray(texts, "9");
        Assert.All(texts, t => Assert.Equal("9", t.text));

        bool pressed = false, flag = true;
        US.StartCoroutine(US.ButtonFunctionAfterButtonAnim(() => pressed = true, null, 0.3f));
        US.InvertTheBoolAfterSpecifiedTime(flag, 0.3f, inverted => flag = inverted);
        // Waits of 0.28 s then 0.04 s bracket the 0.3 s delay: neither callback may fire early,
        // and both must have fired by 0.32.
        Run("wait 0.28");
        Assert.True(!pressed && flag);
        Run("wait 0.04");
        Assert.True(pressed && !flag);
    }
}
