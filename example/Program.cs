using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

//エンジンの役：メインシーンを組み立ててフレームを回し、タップとボタンを入力したコマンドで受ける
public static class Program
{
    /// <summary>
    /// Any scene name other than this one means the game has left the main scene, and the loop
    /// stops without printing the room.
    /// </summary>
    public const string MainScene = "Main";
    public static GameController game;
    public static GameObject[] layers;
    public static ItemBox[] boxes;
    /// <summary>
    /// This order becomes the order of game.item; BLANK and the two arrows are made separately and
    /// are not in that array.
    /// </summary>
    static readonly string[] itemNames = { "ROCK1", "ROCK2", "ROCK3", "ROCK4", "ROCK5", "LADDER", "KEY", "DRIVER", "NOTE", "NOTE_L", "NOTE_R" };

    public static void Main()
    {
        Build();
        Settle();
        Console.WriteLine(Show());
        string line;
        // Input ends on end of stream or "quit"; only then is Engine.Quit called.
        while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            string said = Do(line);
            if (said != "") { Console.WriteLine(said); }
            // A button or tap can load Info, Tips or End, so this is checked after every command.
            if (SceneManager.loadedScene != MainScene)
            {
                Console.WriteLine("Scene loaded: " + SceneManager.loadedScene);
                return;
            }
            Console.WriteLine(Show());
        }
        Engine.Quit();
    }

    //インスペクタで設定されるメインシーン
    public static GameController Build()
    {
        SceneManager.LoadScene(MainScene);
        // The test taps are given for this size; ATapOnAnotherScreenSizeLandsOnTheSameSpot shows
        // that doubling the screen to 1200 x 2048 doubles the tap, so 300 500 becomes 600 1000.
        Screen.width = 600;
        Screen.height = 1024;

        GameObject controller = new GameObject("GameController");
        game = controller.AddComponent<GameController>();
        // Sixteen sources on the controller; the tests pick them by index in the order they are
        // added here.
        for (int i = 0; i < 16; i++)
        {
            controller.AddComponent<AudioSource>();
        }

        // Index 0 is the base layer and 1 to 9 the overlays, the same numbering that Show and
        // Layer use.
        layers = new GameObject[10];
        for (int i = 0; i < layers.Length; i++)
        {
            layers[i] = new GameObject("Layer" + i);
            layers[i].AddComponent<SpriteRenderer>();
        }
        SceneLayers scene = new GameObject("SceneLayers").AddComponent<SceneLayers>();
        scene.baseLayer = layers[0];
        scene.overLay1 = layers[1];
        scene.overLay2 = layers[2];
        scene.overLay3 = layers[3];
        scene.overLay4 = layers[4];
        scene.overLay5 = layers[5];
        scene.overLay6 = layers[6];
        scene.overLay7 = layers[7];
        scene.overLay8 = layers[8];
        scene.overLay9 = layers[9];
        game.currentScene = scene;

        game.fadingMask = new GameObject("FadingMask");
        game.fadingMask.AddComponent<SpriteRenderer>();
        game.alert = new GameObject("Alert");
        game.alert.AddComponent<Image>();

        game.turnRightButton = NewButton("TurnRight");
        game.turnLeftButton = NewButton("TurnLeft");
        game.goBackButton = NewButton("GoBack");
        game.informationButton = NewButton("Information");
        game.tipsButton = NewButton("Tips");
        game.leftButton = NewButton("AlertLeft");
        game.rightButton = NewButton("AlertRight");

        boxes = new ItemBox[7];
        Image[] boxImages = new Image[7];
        for (int i = 0; i < boxes.Length; i++)
        {
            boxes[i] = new GameObject("ItemBox" + (i + 1)).AddComponent<ItemBox>();
            boxImages[i] = new GameObject("ItemBoxImage" + (i + 1)).AddComponent<Image>();
        }
        game.itemBox1 = boxes[0];
        game.itemBox2 = boxes[1];
        game.itemBox3 = boxes[2];
        game.itemBox4 = boxes[3];
        game.itemBox5 = boxes[4];
        game.itemBox6 = boxes[5];
        game.itemBox7 = boxes[6];
        game.itemBoxImage1 = boxImages[0];
        game.itemBoxImage2 = boxImages[1];
        game.itemBoxImage3 = boxImages[2];
        game.itemBoxImage4 = boxImages[3];
        game.itemBoxImage5 = boxImages[4];
        game.itemBoxImage6 = boxImages[5];
        game.itemBoxImage7 = boxImages[6];

        game.item = itemNames.Select(NewItem).ToArray();
        game.blankItem = NewItem("BLANK");
        game.leftArrow = NewItem("LeftArrow");
        game.rightArrow = NewItem("RightArrow");
        // Twelve slots, while only seven boxes are shown at once.
        game.ownItem = new Item[12];

        //初回起動の値（２回目以降はLoadDataが読み込む）
        game.directionName = "1N";
        game.sceneName = "BLANK";
        game.doorLock = game.lockLid = game.sc1 = game.sc2 = game.sc3 = game.sc4 = true;
        return game;
    }

    static Button NewButton(string name)
    {
        return new GameObject(name).AddComponent<Button>();
    }

    static Item NewItem(string name)
    {
        return new Item { itemName = name, itemImageSmall = new Sprite { name = name } };
    }

    //コルーチンが終わるまでフレームを回す
    public static void Settle()
    {
        // The loop always runs at least one frame, so a press that starts no coroutine still gets
        // a frame to act in.
        do
        {
            Engine.Frame();
        } while (Engine.Busy);
    }

    //押せるボタンとその処理
    static Dictionary<string, (Component button, Action press)> Buttons()
    {
        return new Dictionary<string, (Component, Action)>
        {
            ["right"] = (game.turnRightButton, game.OnTurnRightButtonClicked),
            ["left"] = (game.turnLeftButton, game.OnTurnLeftButtonClicked),
            ["back"] = (game.goBackButton, game.OnGoBackButtonClicked),
            ["info"] = (game.informationButton, game.OnInformationButtonClicked),
            ["tips"] = (game.tipsButton, game.OnTipsButtonClicked),
            ["yes"] = (game.leftButton, game.OnLeftButtonClicked),
            ["no"] = (game.rightButton, game.OnRightButtonClicked),
            ["box 1"] = (game.itemBox1, game.OnItemBox1Clicked),
            ["box 2"] = (game.itemBox2, game.OnItemBox2Clicked),
            ["box 3"] = (game.itemBox3, game.OnItemBox3Clicked),
            ["box 4"] = (game.itemBox4, game.OnItemBox4Clicked),
            ["box 5"] = (game.itemBox5, game.OnItemBox5Clicked),
            ["box 6"] = (game.itemBox6, game.OnItemBox6Clicked),
            ["box 7"] = (game.itemBox7, game.OnItemBox7Clicked),
        };
    }

    //コマンドを実行してコルーチンが終わるまで回し、言うことがあれば返す
    public static string Do(string command)
    {
        string said = Enter(command);
        // A refused or unknown command runs no frames, so it leaves the game state as it was.
        if (said == "") { Settle(); }
        return said;
    }

    //コマンドを入力するだけで、フレームは回さない
    public static string Enter(string command)
    {
        // Empty entries are dropped and the words are joined again below, so "box   3" matches
        // "box 3".
        string[] words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // A tap only sets the input; the game reads it on a later frame, whatever lies under that
        // point.
        if (words.Length == 3 && words[0] == "tap" && float.TryParse(words[1], out float x) && float.TryParse(words[2], out float y))
        {
            Input.mousePosition = new Vector3(x, y, 0f);
            Input.mouseButtonUp = true;
        }
        else if (Buttons().TryGetValue(string.Join(" ", words), out var button))
        {
            // A hidden button or box cannot be pressed, just as a player could not press it.
            if (!button.button.gameObject.activeSelf) { return "That button is not shown."; }
            button.press();
        }
        else
        {
            return "Unknown command. Commands: tap X Y, right, left, back, info, tips, box N (1-7), yes, no, quit.";
        }
        return "";
    }

    //レイヤに表示している画像の名前（無ければnull）
    public static string Layer(int i)
    {
        // Null when the layer has no sprite.
        Sprite sprite = layers[i].GetComponent<SpriteRenderer>().sprite;
        return sprite == null ? null : sprite.name;
    }

    public static string Show()
    {
        string text = "Room " + game.directionName + ", close-up " + game.sceneName;
        if (game.itemMode) { text += ", looking at " + game.currentItemName; }
        for (int i = 0; i < layers.Length; i++)
        {
            if (Layer(i) != null) { text += "\n  " + (i == 0 ? "base" : "overlay " + i) + ": " + Layer(i); }
        }
        // Boxes are left out here because they have their own line.
        text += "\nButtons:" + string.Concat(Buttons().Where(pair => !pair.Key.StartsWith("box") && pair.Value.button.gameObject.activeSelf).Select(pair => " " + pair.Key));
        // Boxes are numbered from 1 to match "box N"; "*" marks the selected one.
        text += "\nBoxes:" + string.Concat(boxes.Select((box, i) => " " + (i + 1) + "." + box.itemName + (box.isSelected ? "*" : "")));
        return text;
    }
}
