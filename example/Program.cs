// The start, as Unity's host: builds the two scenes in code and plays them from typed commands.
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    static void Main()
    {
        Start();
        // ReadLine gives null at the end of input, which ends the loop; every other line is
        // handled by Run, and its summary is printed.
        for (string line; (line = System.Console.ReadLine()) != null;) System.Console.WriteLine(Run(line));
    }

    public static void Start()
    {
        // The position in this array is the build index: 0 builds the menu and 1 builds the level.
        // LoadScene(0) clears the scene and then runs Menu.
        SceneManager.scenes = new System.Action[] { Menu, Level };
        SceneManager.LoadScene(0);
    }

    public static string Run(string command)
    {
        var words = command.Split(' ');
        // Each command finds the first controller of its type in the loaded scene; the ?. makes
        // the command do nothing when the other scene is active.
        if (command == "play") Object.FindObjectOfType<MainMenuController>()?.PlayGame();
        else if (command == "menu") Object.FindObjectOfType<ReturnMenuController>()?.returnMenu();
        else if (words.Length == 4 && words[0] == "move" && float.TryParse(words[1], out var h) && float.TryParse(words[2], out var v) && float.TryParse(words[3], out var seconds))
        {
            Input.axes["Horizontal"] = h;
            Input.axes["Vertical"] = v;
            // The time is turned into whole frames of 0.02 seconds: 1 second gives 50 frames and
            // 0.2 gives 10. Rounding keeps a float quotient such as 9.9999 from losing a frame.
            for (var frames = System.Math.Round(seconds / Time.deltaTime); frames > 0; frames--) Engine.Frame();
            // With the axes cleared, GetAxisRaw returns 0 until the next move command, so nothing
            // keeps walking between commands.
            Input.axes.Clear();
        }
        else return "usage: play | menu | move H V SECONDS";

        var text = Object.FindObjectOfType<Text>();
        // Gives the build index, then each object in the scene, in order, with its position to one
        // decimal, then the first Text's string if there is one, for example "scene 0; Play
        // 0.0,0.0".
        return "scene " + SceneManager.GetActiveScene().buildIndex + string.Concat(Engine.scene.Select(g => $"; {g.name} {g.transform.position.x:0.0},{g.transform.position.y:0.0}")) + (text == null ? "" : "; " + text.text);
    }

    static void Menu() => new GameObject("Play").AddComponent<MainMenuController>();

    static void Level()
    {
        var player = new GameObject("Player");
        player.AddComponent<PlayerController>().moveSpeed = 5f;
        player.AddComponent<Animator>();
        player.AddComponent<Rigidbody2D>();
        var camera = new GameObject("Main Camera").AddComponent<CameraController>();
        // The camera starts at depth -10, and the tests check that following the player leaves
        // that depth unchanged.
        camera.transform.position = new Vector3(0f, 0f, -10f);
        camera.followTarget = player;
        camera.moveSpeed = 2f;
        var spawner = new GameObject("Spawner").AddComponent<SnakeSpawner>();
        spawner.transform.position = new Vector3(6f, 4f, 0f);
        spawner.NPCSnake_1 = Snake(1);
        spawner.NPCSnake_2 = Snake(2);
        spawner.NPCSnake_3 = Snake(3);
        spawner.NPCSnake_4 = Snake(4);
        new GameObject("Snakes Text").AddComponent<Text>().text = "Snakes Chased: 0";
        new GameObject("UI Manager").AddComponent<UIManage>();
        new GameObject("Menu").AddComponent<ReturnMenuController>();
    }

    static GameObject Snake(int number)
    {
        // Passing false keeps the snake out of the engine's scene, so it gets no frames and is
        // never touched in a collision; it only serves as a template, and Instantiate puts copies
        // into the scene.
        var snake = new GameObject("NPCSnake_" + number, false);
        var controller = snake.AddComponent<NPCSnakeController>();
        controller.MoveSpeed = 1f;
        controller.walkTime = 1f;
        controller.waitTime = 2f;
        snake.AddComponent<Animator>();
        snake.AddComponent<Rigidbody2D>();
        return snake;
    }
}
