// The start: builds the scenes as their scene files would and plays standard input.
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Play sends every menu command to the Menu component that this factory stores in the static
/// field, and the difficulty Slider sits on its own object.
/// </summary>
public static class Program
{
    static Menu menu;

    public static void Main()
    {
        SceneManager.scenes["Menu"] = () => (menu = Add<Menu>("Menu")).diffSlider = Add<Slider>("Slider");
        SceneManager.scenes["Level One"] = LevelOne;
        Time.time = 0;
        Application.isPlaying = true;
        // Load fills the dictionary that PlayerPrefs.GetFloat and SetFloat use, so it has to run
        // before the first scene is built.
        PlayerPrefs.Load();
        SceneManager.LoadScene("Menu");
        // Stops at end of input or once Application.Quit clears isPlaying.
        for (string line; Application.isPlaying && (line = Console.ReadLine()) != null;)
        {
            Play(line);
        }
    }

    /// <summary>
    /// A line is a command or a frame count, then key names and an optional last word "x,y" for the
    /// mouse's screen position; "1 Mouse0 1500,540" runs one frame with Mouse0 held and the mouse
    /// at (1500, 540).
    /// </summary>
    public static void Play(string line)
    {
        var words = line.Split(' ');
        if (words[0] == "difficulty")
        {
            menu.diffSlider.value = float.Parse(words[1]);
            menu.OnValueChanged();
        }
        else if (line == "play")
        {
            menu.LoadLevel();
        }
        else if (line == "quit")
        {
            menu.ExitGame();
        }
        else
        {
            // Without a comma word the mouse keeps its earlier position.
            var mouse = words[^1].Split(',');
            if (mouse.Length == 2)
            {
                Input.mousePosition = new(float.Parse(mouse[0]), float.Parse(mouse[1]));
            }
            Input.held = words[1..].Where(word => !word.Contains(',')).Select(Enum.Parse<KeyCode>).ToList();
            for (int frame = 0, frames = int.Parse(words[0]); frame < frames; frame++)
            {
                // down equals held only on the first frame, so GetKeyDown sees a key once per line
                // while GetKey sees it every frame.
                Input.down = frame == 0 ? Input.held : new();
                SceneManager.Frame();
            }
        }
        // The third format section catches values that round to zero, so -0.04 prints as 0.0, not
        // -0.0.
        Console.WriteLine(string.Join(" ", SceneManager.objects.Select(o => $"{o.name}({o.transform.position.x:0.0;-0.0;0.0},{o.transform.position.y:0.0;-0.0;0.0}){o.GetComponent<Text>()?.text}")));
    }

    static void LevelOne()
    {
        var score = Add<Score>("Score");
        score.scoreText = Add<Text>("Text");
        var falcon = Add<Falcon>("Falcon");
        falcon.falconSpeed = 5;
        falcon.scoreScript = score;
        falcon.collisionSound = falcon.gameObject.AddComponent<AudioSource>();
        falcon.gameObject.AddComponent<Collider2D>();
        var canon = Add<FalconCanon>("Canon", falcon.transform);
        canon.shootingSound = canon.gameObject.AddComponent<AudioSource>();
        // SpawnPoint hangs under Canon, which hangs under Falcon, so it sits one unit along the
        // turned up axis.
        canon.spawnPoint = Add<Component>("SpawnPoint", canon.transform).transform;
        canon.spawnPoint.localPosition = Vector3.up;
        // Built with new rather than Add, the prefab stays out of SceneManager.objects: no frames,
        // collisions or printed line until Instantiate copies it in.
        canon.laserPrefab = new("Laser");
        canon.laserPrefab.AddComponent<Laser>().laserSpeed = 10;
        canon.laserPrefab.AddComponent<Collider2D>().radius = 0.1f;
        falcon.Meteors = [Add<Meteor>("Meteor"), Add<Meteor>("Meteor"), Add<Meteor>("Meteor")];
        foreach (var meteor in falcon.Meteors)
        {
            meteor.gameObject.AddComponent<Collider2D>();
            meteor.targetTransform = falcon.transform;
            meteor.scoreScript = score;
            meteor.Reset();
        }
        var spawner = Add<MeteorSpawner>("Spawner");
        (spawner.meteor1, spawner.meteor2, spawner.meteor3) = (falcon.Meteors[0], falcon.Meteors[1], falcon.Meteors[2]);
        spawner.spawnRate = 3;
    }

    static T Add<T>(string name, Transform parent = null) where T : Component, new()
    {
        // Creation order in objects is the print order and the order in which Start and Update
        // reach scripts.
        var gameObject = new GameObject(name) { transform = { parent = parent } };
        SceneManager.objects.Add(gameObject);
        return gameObject.AddComponent<T>();
    }
}
