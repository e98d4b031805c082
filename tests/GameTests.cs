using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The stand-in holds one scene for the whole process.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Boots the game as the example does and plays it with the stand-in's frames and keys.
/// </summary>
public class GameTests
{
    private static string Boot(params string[] keys)
    {
        Program.Boot();
        PlayerLoop.Run(1.0f);
        return Press(keys);
    }

    /// <summary>
    /// One second of game time for each key, pressed in its first frame; gives the screen after.
    /// </summary>
    private static string Press(params string[] keys)
    {
        foreach (string key in keys)
        {
            PlayerLoop.Run(1.0f, key);
        }
        return Program.Screen();
    }

    private static readonly string[] ToQuadrant2 = { "up", "right", "right", "down" };

    private static T Find<T>(string name) { return GameObject.Find(name).GetComponent<T>(); }

    private static MapScript Map { get { return Find<MapScript>("Map"); } }

    private static Vector3 PlayerPosition { get { return GameObject.Find("Player").transform.localPosition; } }

    [Fact]
    public void StartBuildsQuadrant1FromLevelData()
    {
        string screen = Boot();
        Assert.Contains("Coords: QUADRANT 1 (1, 1, 1)", screen);
        Assert.Contains("Score: 00000000", screen);
        Assert.True(Map.MapPositionOverlapsWithTags(new Vector3(1, 0, 0), new string[] { "Block" }));
        Assert.True(Map.MapPositionOverlapsWithTags(new Vector3(2, 0, 0), new string[] { "Finish" }));
    }

    [Fact]
    public void ArrowsMoveThePlayerButBlocksAndEdgesStopIt()
    {
        Assert.Contains("(1, 1, 1)", Boot("right", "left"));
        Assert.Contains("(1, 2, 1)", Press("up"));
    }

    [Fact]
    public void ShiftingLevelTurnsTheViewAfterAMove()
    {
        Boot(ToQuadrant2);
        CameraScript camera = Find<CameraScript>("Main Camera");
        PlayerLoop.Run(0.1f, "right");
        Assert.True(camera.IsRotating());
        PlayerLoop.Run(1.0f);
        Assert.False(camera.IsRotating());
        Press("left");
        Assert.Equal(new Vector3(1, 0, 1), PlayerPosition);
    }

    [Fact]
    public void GoalCompletesTheQuadrant()
    {
        string screen = Boot(ToQuadrant2);
        Assert.Contains("QUADRANT 2 (1, 1, 1)", screen);
        Assert.Contains("00000100", screen);
    }

    [Fact]
    public void PastTheDataQuadrantsAreRandom()
    {
        Boot();
        GameManager gameManager = Find<GameManager>("GameManager");
        gameManager.LevelComplete();
        gameManager.LevelComplete();
        gameManager.LevelComplete();
        Assert.Contains("QUADRANT R3", Press(""));
        int goals = 0;
        for (int cell = 0; cell < 125; cell++)
        {
            if (Map.MapPositionOverlapsWithTags(new Vector3(cell / 25, cell / 5 % 5, cell % 5), new string[] { "Finish" }))
            {
                goals++;
            }
        }
        Assert.Equal(1, goals);
    }

    [Fact]
    public void EnemyEndsTheGame()
    {
        Assert.Contains("GameOverText: YOU ONLY REACHED QUADRANT 2 TRY HARDER", Boot(ToQuadrant2.Append("up").ToArray()));
    }

    [Fact]
    public void SpaceRetriesTheLevelWithTheScoreKept()
    {
        string screen = Boot(ToQuadrant2.Append("up").Append("space").ToArray());
        Assert.Contains("QUADRANT 2 (1, 1, 1)", screen);
        Assert.Contains("00000100", screen);
    }

    [Fact]
    public void ReturnStartsANewGame()
    {
        string screen = Boot(ToQuadrant2.Append("up").Append("return").ToArray());
        Assert.Contains("QUADRANT 1 (1, 1, 1)", screen);
        Assert.Contains("00000000", screen);
    }

    [Fact]
    public void NarrativePlaysItsLinesInTurn()
    {
        string screen = Boot("");
        Assert.Contains("Story: FIND THE GOAL.\nImage: image 1", screen.Replace("\r", ""));
        PlayerLoop.Run(2.5f);
        Assert.Contains("Story: MIND THE BLOCK.\nImage: image 2", Program.Screen().Replace("\r", ""));
    }

    [Fact]
    public void AddItemSkipsCellsHoldingABlockOrAGoal()
    {
        Boot();
        MethodInfo addItem = typeof(MapScript).GetMethod("AddItem", BindingFlags.Instance | BindingFlags.NonPublic);
        object enemy = typeof(MapScript).GetField("enemy", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Map);
        Assert.False((bool)addItem.Invoke(Map, new object[] { enemy, new Vector3(1, 0, 0) }));
        Assert.False((bool)addItem.Invoke(Map, new object[] { enemy, new Vector3(2, 0, 0) }));
        Assert.True((bool)addItem.Invoke(Map, new object[] { enemy, new Vector3(0, 1, 0) }));
        Assert.True(Map.MapPositionOverlapsWithTags(new Vector3(0, 1, 0), new string[] { "Enemy" }));
    }

    [Fact]
    public void LevelExistsIsFalsePastTheLastLine()
    {
        Boot();
        LevelBuilder levelBuilder = Find<LevelBuilder>("GameManager");
        Assert.True(levelBuilder.LevelExists(2));
        Assert.False(levelBuilder.LevelExists(3));
    }

    [Fact]
    public void TransposePositionTurnsRightAndLeftWithEachQuarter()
    {
        Boot();
        CameraScript camera = Find<CameraScript>("Main Camera");
        Vector3 start = new Vector3(1, 1, 1);
        Vector3[] rights = { new Vector3(2, 1, 1), new Vector3(1, 1, 0), new Vector3(0, 1, 1), new Vector3(1, 1, 2) };
        for (int quarter = 0; quarter < 4; quarter++)
        {
            Assert.Equal(rights[quarter], camera.TransposePosition(start, new Vector2(1, 0)));
            Assert.Equal(start + start - rights[quarter], camera.TransposePosition(start, new Vector2(-1, 0)));
            Assert.Equal(new Vector3(1, 2, 1), camera.TransposePosition(start, new Vector2(0, 1)));
            camera.Rotate();
        }
    }

    [Fact]
    public void ChangeImagePastTheSpritesKeepsTheImage()
    {
        Boot();
        Find<UIImage>("Image").ChangeImage(3);
        Assert.Equal("image 1", Find<Image>("Image").sprite.name);
    }
}
