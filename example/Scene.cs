// Does the part of the host that Unity's scene would: builds the objects of the game and wires
// GameManager's public fields to them. The tests build the game the same way.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Scene
{
    // The colours of the centre group's bars, in the quadrants 1 to 4 that they start in.
    public static readonly string[] colours = { "green", "red", "blue", "yellow" };
    private static readonly Vector3[] corners =
    {
        new Vector3(0.5f, 0.5f, 0), new Vector3(-0.5f, 0.5f, 0), new Vector3(-0.5f, -0.5f, 0), new Vector3(0.5f, -0.5f, 0),
    };
    // Prefabs wait here, off the play area.
    private static readonly Vector3 offstage = new Vector3(100, 0, 0);

    public GameManager manager;
    public ButtonEvent buttons;

    public static Scene Build()
    {
        Engine.Reset();
        Scene scene = new Scene();
        GameManager manager = new GameObject("GameManager").AddComponent<GameManager>();
        scene.manager = manager;
        new GameObject("AudioSound").AddComponent<AudioSource>();
        manager.cubegroup = new GameObject("cubegroup");
        for (int i = 0; i < 4; i++)
        {
            GameObject bar = Box(colours[i], corners[i]);
            bar.tag = colours[i];
            bar.transform.parent = manager.cubegroup.transform;
        }
        manager.cube1 = Box("cube_green", offstage);
        manager.cube2 = Box("cube_red", offstage);
        manager.cube3 = Box("cube_blue", offstage);
        manager.cube4 = Box("cube_yellow", offstage);
        manager.gold = new GameObject("gold");
        manager.gold.transform.position = offstage;
        manager.enemyparent = new GameObject("enemyparent");
        manager.StartPanel = new GameObject("StartPanel");
        manager.GameOver = new GameObject("GameOver");
        manager.GameOver.SetActive(false);
        manager.score_text = Label("score_text", "0");
        manager.gold_text = Label("gold_text", "0");
        manager.finalscore_text = Label("finalscore_text", "");
        scene.buttons = new GameObject("Buttons").AddComponent<ButtonEvent>();
        return scene;
    }

    // Quadrant 1 to 4 of the point, counted from 0.
    public static int Quadrant(Vector3 p)
    {
        if (p.y > 0)
        {
            return p.x > 0 ? 0 : 1;
        }
        return p.x < 0 ? 2 : 3;
    }

    // The colour of the bar now in each quadrant of the centre group.
    public string[] Quadrants()
    {
        string[] now = new string[4];
        foreach (Transform bar in manager.cubegroup.transform)
        {
            now[Quadrant(bar.position)] = bar.gameObject.tag;
        }
        return now;
    }

    // The live blocks, all under enemyparent.
    public List<GameObject> Blocks()
    {
        List<GameObject> blocks = new List<GameObject>();
        foreach (Transform block in manager.enemyparent.transform)
        {
            blocks.Add(block.gameObject);
        }
        return blocks;
    }

    private static GameObject Box(string name, Vector3 position)
    {
        GameObject box = new GameObject(name);
        box.transform.position = position;
        box.AddComponent<BoxCollider2D>();
        return box;
    }

    private static Text Label(string name, string text)
    {
        Text label = new GameObject(name).AddComponent<Text>();
        label.text = text;
        return label;
    }
}
