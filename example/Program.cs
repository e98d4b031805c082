// Plays Unity's part for the game's scripts: it lays out the scenes and prefabs that the editor would
// hold, fills their serialized fields, and turns key names read from standard input into frames of the
// stand-in's player loop (stubs/). It is not part of the game.
using System;
using System.IO;
using System.Reflection;
using System.Text;
using DimBoxes;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Each line is a key name (up, down, left, right, space, return; empty presses none): one second
    /// of game time with that key pressed in its first frame, then the screen.
    /// </summary>
    public static void Main()
    {
        Boot();
        for (string key = ""; key != null; key = Console.ReadLine())
        {
            PlayerLoop.Run(1.0f, key);
            Console.WriteLine(Screen());
        }
    }

    public static void Boot()
    {
        PlayerLoop.Reset();
        PlayerLoop.RegisterScene("Game", BuildGame);
        PlayerLoop.RegisterScene("GameOver", BuildGameOver);
        GameObject manager = new GameObject("GameManager", "GameController");
        string levels = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Levels.txt"));
        Serialize(manager.AddComponent<LevelBuilder>(), "levelData", new TextAsset(levels));
        manager.AddComponent<GameManager>();
        SceneManager.LoadScene("Game");
    }

    /// <summary>
    /// Each Text as "name: text" and the image as "Image: sprite name".
    /// </summary>
    public static string Screen()
    {
        StringBuilder screen = new StringBuilder();
        foreach (string name in new string[] { "Coords", "Score", "Story", "GameOverText" })
        {
            GameObject text = GameObject.Find(name);
            if (text != null)
            {
                screen.AppendLine(name + ": " + text.GetComponent<Text>().text);
            }
        }
        GameObject image = GameObject.Find("Image");
        if (image != null)
        {
            Sprite sprite = image.GetComponent<Image>().sprite;
            screen.AppendLine("Image: " + (sprite == null ? "" : sprite.name));
        }
        return screen.ToString();
    }

    private static void BuildGame()
    {
        GameObject point = new GameObject("point", "Untagged", true);
        point.AddComponent<BoundBox>();
        GameObject block = Prefab("block", "Block");
        GameObject enemy = Prefab("enemy", "Enemy");
        GameObject objective = Prefab("objective", "Finish");
        objective.AddComponent<ObjectiveScript>();
        GameObject map = new GameObject("Map");
        foreach (MapScript script in new MapScript[] { map.AddComponent<MapScript>(), map.AddComponent<RandomMapScript>() })
        {
            Serialize(script, "gridSize", 5);
            Serialize(script, "point", point);
            Serialize(script, "block", block);
            Serialize(script, "enemy", enemy);
            Serialize(script, "objective", objective);
        }

        GameObject player = new GameObject("Player", "Player");
        player.AddComponent<Collider>();
        player.AddComponent<PlayerScript>();
        player.transform.SetParent(map.transform);
        player.transform.localPosition = new Vector3(0, 0, 0);
        new GameObject("Main Camera", "MainCamera").AddComponent<CameraScript>();

        Text<UICoords>("Coords");
        Text<UIScore>("Score");
        Text<UITypewriter>("Story");
        GameObject image = new GameObject("Image");
        image.AddComponent<Image>();
        Serialize(image.AddComponent<UIImage>(), "sprites", new Sprite[] { new Sprite("image 1"), new Sprite("image 2") });
    }

    private static void BuildGameOver()
    {
        Text<GameOverText>("GameOverText");
    }

    private static GameObject Prefab(string name, string tag)
    {
        GameObject prefab = new GameObject(name, tag, true);
        prefab.AddComponent<Collider>();
        return prefab;
    }

    private static void Text<T>(string name) where T : MonoBehaviour, new()
    {
        GameObject text = new GameObject(name);
        text.AddComponent<Text>();
        text.AddComponent<T>();
    }

    /// <summary>
    /// Sets a serialized field as a scene load fills it.
    /// </summary>
    private static void Serialize(object target, string field, object value)
    {
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
    }
}
