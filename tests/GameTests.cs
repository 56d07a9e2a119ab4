/*
 * Runs the game from Program.Start and Program.Run and checks the summary line that Run returns.
 * The engine's scene list and the input axes are static and shared, so test parallelization is
 * turned off. The constructor builds the scenes again and sends "play", so every test starts on a
 * fresh level with the menu scene discarded. Extra snakes come from the spawner's hidden templates
 * and are placed where a test needs them.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Program;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    public GameTests()
    {
        Start();
        Run("play");
    }

    /// <summary>
    /// Copies the first snake template, which stays outside the scene, to (x, 0), so the copy gets
    /// frames and collisions.
    /// </summary>
    static GameObject Snake(float x) => Object.Instantiate(Object.FindObjectOfType<SnakeSpawner>().NPCSnake_1, new Vector3(x, 0f, 0f), Quaternion.identity);

    [Fact]
    public void PlayLoadsTheLevel()
    {
        Start();
        // A second Start goes back to the menu, so this "play" tests loading the level from
        // scratch.
        Assert.StartsWith("scene 1; Player 0.0,0.0;", Run("play"));
    }

    [Fact]
    public void MenuButtonReturnsToTheMenu()
    {
        Assert.Equal("scene 0; Play 0.0,0.0", Run("menu"));
    }

    [Fact]
    public void PlayerWalksByTheAxesAndAnimates()
    {
        // Fifty frames of 0.02 seconds with the axis at 1 and the moveSpeed of 5 set in Program
        // give x = 5.
        Assert.StartsWith("scene 1; Player 5.0,0.0;", Run("move 1 0 1"));
        var animator = Object.FindObjectOfType<PlayerController>().GetComponent<Animator>();
        Assert.Equal(1f, animator.GetFloat("Move"));
        // 0.2 seconds is 10 frames, so each axis moves 1 unit: x goes from 5 to 4 and y from 0 to
        // 1.
        Assert.StartsWith("scene 1; Player 4.0,1.0;", Run("move -1 1 0.2"));
        Run("move 0 0 0.02");
        Assert.Equal(0f, animator.GetFloat("Move"));
    }

    [Fact]
    public void CameraFollowsThePlayerAndKeepsItsDepth()
    {
        Assert.Contains("; Main Camera 2.9,0.0;", Run("move 1 0 1"));
        // After ten seconds with no input, the camera has reached the player's x of 5.
        Assert.Contains("; Main Camera 5.0,0.0;", Run("move 0 0 10"));
        Assert.Equal(-10f, Object.FindObjectOfType<CameraController>().transform.position.z);
    }

    [Fact]
    public void SnakeWalksOneWayForWalkTimeThenWaits()
    {
        var snake = Snake(-20f);
        Run("move 0 0 1.5");
        var walked = snake.transform.position;
        // A walk goes along one axis only, so one coordinate stays at its start.
        Assert.True(walked.x == -20f || walked.y == 0f);
        // About one unit, from walkTime 1 at MoveSpeed 1, with room for the frames being whole
        // steps.
        Assert.InRange(System.Math.Abs(walked.x + walked.y + 20f), 0.99f, 1.03f);
        Run("move 0 0 1");
        Assert.Equal(walked, snake.transform.position);
        Run("move 0 0 1.5");
        Assert.NotEqual(walked, snake.transform.position);
    }

    [Fact]
    public void SpawnerClonesASnakePrefabAtItsPositionEverySpawnRate()
    {
        // Waits up to 3000 frames, which is 60 seconds, for the first clone.
        for (int i = 0; i < 3000 && !Engine.scene.Any(g => g.name.EndsWith("(Clone)")); i++) Engine.Frame();
        var clone = Engine.scene.Last();
        Assert.Matches(@"^NPCSnake_[1-4]\(Clone\)$", clone.name);
        Assert.Equal(new Vector3(6f, 4f, 0f), clone.transform.position);
        // 4.9 seconds is 245 more frames, and no second clone may appear in that time.
        Run("move 0 0 4.9");
        Assert.Single(Engine.scene, g => g.name.EndsWith("(Clone)"));
    }

    [Fact]
    public void TouchingSnakesChasesThemAndCountsFromZeroEachLevel()
    {
        for (int level = 0; level < 2; level++)
        {
            // The snakes sit at x 2 and 4 on the player's path to x 5. The loop runs twice to show
            // that the count starts again from zero after going back to the menu.
            var snakes = new[] { Snake(2f), Snake(4f) };
            Assert.EndsWith("; Snakes Chased: 2", Run("move 1 0 1"));
            Assert.DoesNotContain(Engine.scene, snakes.Contains);
            Run("menu");
            Run("play");
        }
    }
}
