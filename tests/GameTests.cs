/*
 * Drives the game through text commands sent to Program, then checks the controller's fields, the
 * shown layer images, the item boxes and PlayerPrefs. Most tests open with NewGame, which wipes
 * the save file before building the scene and letting it settle; Start alone rebuilds from
 * whatever was saved, so a second call resumes a run. Do sends each command and fails on any
 * nonempty reply. Select, Give, Boxes, Layers and Status turn item names and layers into commands
 * or strings the asserts can compare.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

//エンジンの代役は静的なので、テストは一つずつ走らせる
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// xUnit makes a new instance for each test, so the game field only holds that test's controller,
/// while the engine, the loaded scene name and the save file stay shared between tests.
/// </summary>
public class GameTests
{
    //タップ位置（SetPosの矩形の中）
    const string Table = "tap 300 500", Door = "tap 300 500", Lock = "tap 390 610", Hole = "tap 300 700", Center = "tap 300 700";
    /// <summary>
    /// Several names share one point (Table and Door, Hole and Center, Anywhere and Lever), so what
    /// a tap hits depends on the view shown when it is sent.
    /// </summary>
    const string TableCenter = "tap 300 690", Anywhere = "tap 300 600", LeverL = "tap 170 700", Lever = "tap 300 600";
    const string SmallLadderUp = "tap 260 860", SmallRoom = "tap 190 710", KeyHole = "tap 290 540";
    /// <summary>
    /// Index 0 is null so that Slot[n] is slot n; only slots 1 to 4 are ever tapped.
    /// </summary>
    static readonly string[] Slot = { null, "tap 90 710", "tap 195 490", "tap 330 820", "tap 540 630" };
    /// <summary>
    /// Same layout as Slot: Button[n] is hole button n, from 1 to 8.
    /// </summary>
    static readonly string[] Button = { null, "tap 300 420", "tap 110 470", "tap 55 675", "tap 110 850", "tap 300 930", "tap 490 850", "tap 545 675", "tap 490 470" };
    static readonly string[] Screw = { "tap 85 900", "tap 515 900", "tap 85 475", "tap 515 475" };
    /// <summary>
    /// Zero-based, unlike Slot and Button: Dial[0] moves the AL1 layer and Dial[3] the AL4 layer,
    /// as the lock tests assert.
    /// </summary>
    static readonly string[] Dial = { "tap 127 690", "tap 242 690", "tap 357 690", "tap 472 690" };

    /// <summary>
    /// Set by Start, or directly in the fade test, and read by the helpers below.
    /// </summary>
    GameController game;

    //新しいプレイヤーのデータでメインシーンを開始する
    void NewGame(string japanMode = "False")
    {
        // With no save file the game starts as a new player, as the first test's chapter number 1
        // shows; File.Delete does nothing when the file is missing.
        File.Delete(PlayerPrefs.FileName);
        // Written after the delete so that it survives into the new run; passing "True" shows the
        // tips button.
        PlayerPrefs.SetString("JAPANMODE", japanMode);
        Start();
    }

    /// <summary>
    /// Touches no saved data, so calling it again in mid-test rebuilds the scene from what the run
    /// before saved.
    /// </summary>
    void Start()
    {
        game = Program.Build();
        // Without this step the opening fade is still running and taps change nothing, as
        // NothingAnswersWhileTheFadeRuns shows.
        Program.Settle();
    }

    //タップもボタンも、表示されていなければ失敗する
    static void Do(params string[] commands)
    {
        foreach (string command in commands)
        {
            // An empty reply means the command ran; any other reply is an error text, such as
            // "That button is not shown." or one starting "Unknown command", and the assert puts
            // it in the failure message.
            Assert.Equal("", Program.Do(command));
        }
    }

    static void Select(string itemName)
    {
        // Boxes are numbered from 1 on the page shown: with boxes "ROCK1 LADDER …",
        // Select("LADDER") sends "box 2". A name missing from the page gives index -1 and so sends
        // "box 0".
        Do("box " + (Array.FindIndex(Program.boxes, box => box.itemName == itemName) + 1));
    }

    void Give(params string[] itemNames)
    {
        foreach (string itemName in itemNames)
        {
            // Status 1 is the value the tests read back for an item held in the boxes.
            game.SetItemStatus(itemName, 1, true);
        }
    }

    static string Boxes()
    {
        // Seven names per page; BLANK marks an empty box, and RightArrow or LeftArrow take a box
        // when there are more items than fit.
        return string.Join(" ", Array.ConvertAll(Program.boxes, box => box.itemName));
    }

    static string Layers()
    {
        // Layers 0 to 9 joined by commas; a layer with no image adds nothing, so
        // "Room/1S,,Room/1S_LID" means layer 1 is empty.
        return string.Join(",", Enumerable.Range(0, 10).Select(Program.Layer));
    }

    int Status(string itemName)
    {
        // The name must be one of the controller's items, or Array.Find yields null.
        return Array.Find(game.item, item => item.itemName == itemName).itemStatus;
    }

    static bool Shown(Component button)
    {
        // activeSelf reads the button's own active flag, not whether its parents are active.
        return button.gameObject.activeSelf;
    }

    AudioSource Sound(int i)
    {
        // Indexes the controller's AudioSources in GetComponents order: the tests use 0 for room
        // two, 1 for a pickup and 4 for the locked door.
        return game.gameObject.GetComponents<AudioSource>()[i];
    }

    [Fact]
    public void NewGameShowsRoomOneNorthWithTheRockOnTheRightTable()
    {
        NewGame();

        Assert.False(game.disabledUI);
        // An alpha of zero or less means the opening fade has finished.
        Assert.True(game.fadingAlpha <= 0f);
        Assert.Equal("Room/1N", Program.Layer(0));
        Assert.Equal("Room/1N_ROCK1_4", Program.Layer(1));
        Assert.True(Shown(game.turnRightButton) && Shown(game.turnLeftButton));
        Assert.False(Shown(game.goBackButton));
        Assert.False(Shown(game.tipsButton));
        Assert.Equal(1, PlayerPrefs.GetInt("CHAPTERNUM"));
    }

    [Fact]
    public void ResumeShowsWhatTheRunBeforeSaved()
    {
        NewGame();
        // Takes ROCK1 from slot 4, backs out of the item and table views, turns east and moves the
        // left lever one step, so there is something to resume.
        Do(Table, Slot[4], "back", "back", "right", LeverL, Lever);

        // A rebuild without deleting the save, so the direction, close-up, lever and boxes below
        // come from the saved data.
        Start();

        Assert.Equal("1E", game.directionName);
        Assert.Equal("LEVER_L", game.sceneName);
        Assert.Equal("CloseUp/LEVER1", Program.Layer(2));
        Assert.Equal("ROCK1", Program.boxes[0].itemName);
    }

    [Fact]
    public void TurningStepsRoundTheRoomAndShowsItsState()
    {
        NewGame();

        Do("right");
        Assert.Equal("Room/1E,Room/1E_L0,Room/1E_C0,Room/1E_R0,,,,Room/1E_NOTE,,", Layers());
        // Turning right goes N, E, S, W and round to N; left goes the other way.
        Do("right");
        Assert.Equal("Room/1S,,Room/1S_LID,Room/1S_ROCK,,,,,,", Layers());
        Do("right");
        Assert.Equal("Room/1W_ROCK", Program.Layer(0));
        Do("right");
        Assert.Equal("1N", game.directionName);
        Do("left");
        Assert.Equal("1W", game.directionName);
        Do("left", "left");
        Assert.Equal("1E", game.directionName);
    }

    [Fact]
    public void LookingCloserAndGoingBackFollowTheSceneStock()
    {
        NewGame();
        // Table state 2 is set by hand; the tap at the top hits nothing, yet the room is shown as
        // Room/1N_TABLE rather than with the rock.
        game.nowTable = 2;

        Do("tap 300 100");
        Assert.Equal("BLANK", game.sceneName);
        Assert.Equal("Room/1N_TABLE", Program.Layer(0));
        Do(Table);
        Assert.Equal("CloseUp/TABLEANIMEK0009", Program.Layer(0));
        Assert.True(Shown(game.goBackButton));
        Assert.False(Shown(game.turnRightButton));
        Do(TableCenter);
        Assert.Equal("CloseUp/TABLETABLE_KEY", Program.Layer(0));
        // Each back pops one close-up: TABLE_KEY to TABLE to the room, where the back button is
        // hidden.
        Do("back");
        Assert.Equal("TABLE", game.sceneName);
        Do("back");
        Assert.Equal("BLANK", game.sceneName);
        Assert.Equal("Room/1N_TABLE", Program.Layer(0));
        Assert.Equal("That button is not shown.", Program.Do("back"));
        Assert.StartsWith("Unknown command", Program.Do("jump"));
    }

    [Fact]
    public void PickingUpAnItemShowsItAndPutsItInTheFirstFreeBox()
    {
        NewGame();
        Give("LADDER");
        Do(Table, Slot[4]);

        Assert.Equal("Item/ROCK1", Program.Layer(0));
        // ROCK1 comes before LADDER though LADDER was given first, so box order is not the order
        // in which items were gained.
        Assert.Equal("ROCK1 LADDER BLANK BLANK BLANK BLANK BLANK", Boxes());
        Assert.True(Sound(1).isPlaying);
        Do("back");
        Assert.False(game.itemMode);
        Assert.Equal("TABLE", game.sceneName);
        Assert.Equal("CloseUp/TABLE,,,,,,,,,", Layers());
    }

    [Fact]
    public void ItemBoxSelectsThenShowsAndPagesPastSeven()
    {
        NewGame();
        Give("ROCK1");

        Do("box 2");
        Assert.Equal("BLANK", game.hotItemName);
        Do("box 1");
        Assert.True(Program.boxes[0].isSelected);
        Assert.Equal("ROCK1", game.hotItemName);
        // A second press on the selected box shows the item in full, and the Table tap after it
        // does not open the table.
        Do("box 1", Table);
        Assert.Equal("Item/ROCK1", Program.Layer(0));
        Assert.Equal("BLANK", game.sceneName);

        Give("ROCK2", "ROCK3", "ROCK4", "ROCK5", "LADDER", "KEY", "DRIVER");
        // Eight items: six fit with RightArrow in the last box; box 7 pages on, and on the next
        // page box 1 holds LeftArrow and pages back.
        Assert.Equal("ROCK1 ROCK2 ROCK3 ROCK4 ROCK5 LADDER RightArrow", Boxes());
        Do("box 7");
        Assert.Equal("LeftArrow KEY DRIVER BLANK BLANK BLANK BLANK", Boxes());
        Do("box 1");
        Assert.Equal("RightArrow", Program.boxes[6].itemName);
    }

    [Fact]
    public void TheTwoNoteHalvesJoinIntoTheNote()
    {
        NewGame();
        Give("NOTE_L", "NOTE_R");
        Select("NOTE_R");
        // The second press shows NOTE_R in full, so the NOTE_L selection and tap act on it.
        Select("NOTE_R");
        Select("NOTE_L");
        Do(Anywhere);

        Assert.Equal("Item/NOTE", Program.Layer(0));
        // Both halves go to 7 and NOTE takes the first box.
        Assert.Equal(7, Status("NOTE_L"));
        Assert.Equal(7, Status("NOTE_R"));
        Assert.Equal("NOTE BLANK BLANK BLANK BLANK BLANK BLANK", Boxes());
    }

    [Theory]
    [InlineData(4, 2, 3, 5, 0, 1, "CloseUp/BOOKANIME0009")]
    [InlineData(2, 5, 3, 4, 0, 2, "CloseUp/TABLEANIMEK0009")]
    [InlineData(5, 4, 3, 2, 0, 4, "CloseUp/TREEANIME0009")]
    [InlineData(3, 4, 5, 2, 0, 3, "CloseUp/LADDERANIME0009")]
    [InlineData(4, 3, 2, 0, 5, 5, "CloseUp/DRIVERANIME0009")]
    public void EachRockOrderTurnsTheTableAndASlotTurnsItBack(int rock1, int rock2, int rock3, int rock4, int rock5, int table, string shown)
    {
        NewGame();
        Give("ROCK1", "ROCK2", "ROCK3", "ROCK4", "ROCK5");
        Do(Table);
        // Each value is one more than the slot number, with 0 for a rock left in the box: in the
        // first row ROCK1 goes to slot 3, ROCK2 to 1, ROCK3 to 2, ROCK4 to 4 and ROCK5 stays out,
        // giving table state 1.
        int[] places = { rock1, rock2, rock3, rock4, rock5 };
        for (int i = 0; i < places.Length; i++)
        {
            if (places[i] == 0) { continue; }
            Select("ROCK" + (i + 1));
            Do(Slot[places[i] - 1]);
        }

        Assert.Equal(table, game.nowTable);
        Assert.Equal(shown, Program.Layer(0));
        // Slot 1 tapped with nothing selected turns the table back to 0, and all five rocks are
        // listed in the boxes again.
        Do(Slot[1]);
        Assert.Equal(0, game.nowTable);
        Assert.Equal("ROCK1 ROCK2 ROCK3 ROCK4 ROCK5 BLANK BLANK", Boxes());
    }

    [Fact]
    public void RocksSwapInASlotAndAWrongOrderLeavesTheTable()
    {
        NewGame();
        Give("ROCK1", "ROCK2", "ROCK3", "ROCK4");
        Do(Table);
        Select("ROCK1");
        Do(Slot[1]);
        Select("ROCK2");
        // Placing ROCK2 in the occupied slot 1 swaps it: ROCK1 returns to 1 and ROCK2 reads 2,
        // shown on layer 2 as TABLE_ROCK2_1.
        Do(Slot[1]);
        Assert.Equal(1, Status("ROCK1"));
        Assert.Equal(2, Status("ROCK2"));
        Assert.Equal("CloseUp/TABLE_ROCK2_1", Program.Layer(2));
        Do(Slot[1]);
        Assert.Equal(1, Status("ROCK2"));

        // Rock i in slot i is not one of the accepted orders, so the table stays at 0 with each
        // rock drawn in its slot.
        for (int i = 1; i <= 4; i++)
        {
            Select("ROCK" + i);
            Do(Slot[i]);
        }
        Assert.Equal(0, game.nowTable);
        Assert.Equal("CloseUp/TABLE,CloseUp/TABLE_ROCK1_1,CloseUp/TABLE_ROCK2_2,CloseUp/TABLE_ROCK3_3,CloseUp/TABLE_ROCK4_4,,,,,", Layers());
    }

    [Fact]
    public void LeversStepThroughEightPositionsAndMixTheLights()
    {
        NewGame();
        // Centre and right levers are preset so the room lights below have a known mix.
        game.leverPosition_C = 1;
        game.leverPosition_R = 7;
        Do("right", LeverL);
        for (int i = 1; i <= 8; i++)
        {
            Do(Lever);
            // The eighth tap shows LEVER0, so the positions wrap from 7 to 0.
            Assert.Equal("CloseUp/LEVER" + i % 8, Program.Layer(2));
        }
        // Twelve taps in all leave the left lever at 4, which is saved at once.
        Do(Lever, Lever, Lever, Lever);

        Assert.Equal("CloseUp/LEVER_W", Program.Layer(1));
        Assert.Equal(4, PlayerPrefs.GetInt("LEVERPOSITIONL"));
        Do("back");
        // With left 4, centre 1 and right 7, the room shows RGB on the left, magenta in the centre
        // and blue on the right.
        Assert.Equal("Room/1E_RGB_L", Program.Layer(4));
        Assert.Equal("Room/1E_MAGENTA_C", Program.Layer(5));
        Assert.Equal("Room/1E_BLUE_R", Program.Layer(6));
    }

    [Fact]
    public void HoleButtonsLightTheHoleOrShowTheRockOrReset()
    {
        NewGame();
        Give("ROCK2");
        game.lockLid = false;
        game.al4 = 17;
        // Buttons 1, 2 then 3 leave btn1 at 0 and the hole dark.
        Do("left", Hole, Button[1], Button[2], Button[3]);
        Assert.Equal(0, game.btn1);
        Assert.False(game.holeLight);

        Do(Button[2]);
        Assert.Equal("CloseUp/HOLE_BTN2", Program.Layer(1));
        // A second press on the same button puts btn2 back to 0.
        Do(Button[2]);
        Assert.Equal(0, game.btn2);
        // Buttons 4 then 5 light the hole and move al4 from 17 to 16; the lit view drops every
        // overlay.
        Do(Button[4], Button[5]);
        Assert.True(game.holeLight);
        Assert.Equal(16, game.al4);
        Assert.Equal("CloseUp/HOLE_LGT,,,,,,,,,", Layers());

        game.holeLight = false;
        game.smallRoomOpen = true;
        // With the light off and smallRoomOpen set, 8, 1 then 3 brings out the rock, which the
        // Center tap takes as ROCK5.
        Do(Button[8], Button[1], Button[3]);
        Assert.True(game.holeRock);
        Assert.Equal("CloseUp/ROCKANIME0009", Program.Layer(0));
        Do(Center);
        Assert.Equal(1, Status("ROCK5"));
    }

    [Fact]
    public void TheDriverTakesTheLidOffAndTheDialsOpenTheDoorOnlyInTheLight()
    {
        NewGame();
        Give("DRIVER");
        // A screw tapped with nothing selected sets sc1 but leaves the lid on.
        Do("right", "right", Lock, Screw[0]);
        Assert.True(game.sc1);
        Select("DRIVER");
        foreach (string screw in Screw)
        {
            Do(screw);
        }
        // All four screws with the driver take the lid off and use up the driver.
        Assert.False(game.lockLid);
        Assert.Equal(7, Status("DRIVER"));
        Assert.Equal("CloseUp/AL1_0", Program.Layer(1));

        game.al1 = 19;
        game.al2 = 4;
        game.al4 = 16;
        // With the hole dark the dial turn only moves al4 to 17; the door stays locked.
        Do(Dial[3]);
        Assert.Equal("CloseUp/AL4_17", Program.Layer(4));
        Assert.True(game.doorLock);

        game.holeLight = true;
        // al4 is put back to 16 because the turn above moved it.
        game.al4 = 16;
        Do(Dial[3]);
        Assert.False(game.doorLock);
        Assert.Equal("BLANK", game.sceneName);
        Assert.Equal("Room/1S_OPEN", Program.Layer(0));
    }

    [Fact]
    public void TheKeyOpensTheSmallDoorToTheSecondRoomAndItsDoorLeadsBack()
    {
        NewGame();
        game.nowTable = 4;
        Give("LADDER", "KEY");
        // Status 7 stands for the ladder already set on the tree, which lets SmallLadderUp climb.
        game.SetItemStatus("LADDER", 7, true);
        // The first KeyHole tap only opens the keyhole close-up; the key must be selected for the
        // next tap to open it.
        Do(Table, TableCenter, SmallLadderUp, SmallRoom, KeyHole);
        Assert.Equal("DOORSMALL", game.sceneName);

        Select("KEY");
        Do(KeyHole);
        Assert.True(game.smallRoomOpen);
        Assert.Equal("CloseUp/TABLETREEUP_OPEN", Program.Layer(0));
        Do(SmallRoom);
        Assert.Equal("Room/2N", Program.Layer(0));
        Assert.True(Sound(0).isPlaying);

        // Leaving room two by its door goes back to the table view in 1N and stops sound 0.
        Do("right", "right", Door);
        Assert.Equal("1N", game.directionName);
        Assert.Equal("TABLE", game.sceneName);
        Assert.False(Sound(0).isPlaying);
    }

    [Fact]
    public void TheLadderIsTakenSetOnTheTreeAndClimbed()
    {
        NewGame();
        game.nowTable = 3;
        Do(Table, TableCenter);
        Assert.Equal("Item/LADDER", Program.Layer(0));
        // Taking the ladder from the table resets the table state to 0.
        Assert.Equal(0, game.nowTable);

        game.nowTable = 4;
        Do("back", TableCenter, SmallLadderUp);
        // Without the ladder set, SmallLadderUp only shows the tree.
        Assert.Equal("TABLETREE", game.sceneName);
        Select("LADDER");
        Do(Anywhere);
        Assert.Equal(7, Status("LADDER"));
        Assert.Equal("CloseUp/TABLETREE_LADDER", Program.Layer(0));
        Do(SmallLadderUp);
        Assert.Equal("CloseUp/TABLETREEUP", Program.Layer(0));
    }

    [Fact]
    public void TheNoteGoesInTheLitHoleAndShowsTheCloseUpAbove()
    {
        NewGame();
        Give("ROCK2", "NOTE");
        game.holeLight = true;
        Do("left", Hole);
        Assert.Equal("CloseUp/HOLE_LGT", Program.Layer(0));
        Select("NOTE");
        Do(Center);
        // Status 2 follows slot numbering: placed in position 1.
        Assert.Equal(2, Status("NOTE"));
        Assert.Equal("CloseUp/HOLE_LGT_NOTE", Program.Layer(0));

        Do(Center);
        Assert.Equal("CloseUp/HOLEUP", Program.Layer(0));
        Do("back");
        // Going back out of the hole returns the note to the boxes.
        Assert.Equal(1, Status("NOTE"));
        Assert.Equal("Room/1W_LGT", Program.Layer(0));
    }

    [Fact]
    public void TheOpenDoorFadesOutSavesChapterTwoAndEnds()
    {
        NewGame();
        game.doorLock = false;
        Do("left", "left");
        //フェードの途中でもう一度タップしても、フェードはやり直さない
        float alpha = 0f;
        foreach (int frames in new[] { 30, 1 })
        {
            // Enter sends the tap while this loop steps the frames itself; a second tap after 30
            // frames must not restart the fade, so alpha keeps rising.
            Assert.Equal("", Program.Enter(Door));
            for (int i = 0; i < frames; i++) { Engine.Frame(); }
            Assert.True(game.fadingAlpha > alpha);
            alpha = game.fadingAlpha;
        }
        Program.Settle();

        // Alpha past 1 means the fade ended before the chapter was saved and the End scene loaded.
        Assert.True(game.fadingAlpha > 1f);
        Assert.Equal(2, PlayerPrefs.GetInt("CHAPTERNUM"));
        Assert.Equal("End", SceneManager.loadedScene);
    }

    [Fact]
    public void InformationSavesAndLoadsTheInfoScene()
    {
        NewGame();
        Do("right", "info");

        Assert.Equal("1E", PlayerPrefs.GetString("DIRECTION"));
        Assert.Equal("Info", SceneManager.loadedScene);
    }

    [Fact]
    public void TipsAskFirstThenSaveTheTipForTheProgress()
    {
        NewGame("True");
        Do("tips", Table);
        // In Japan mode the tips button first shows a yes or no question, and while it is shown a
        // Table tap does nothing.
        Assert.True(Shown(game.leftButton) && Shown(game.rightButton));
        Assert.Equal("BLANK", game.sceneName);
        Do("no", Table);
        Assert.Equal("TABLE", game.sceneName);

        game.bookFlag = game.tableFlag = true;
        Do("tips", "yes");
        // Both flags set give tip number 3, which is saved before the Tips scene loads.
        Assert.Equal(3, PlayerPrefs.GetInt("TIPSNUM"));
        Assert.Equal("Tips", SceneManager.loadedScene);
    }

    [Fact]
    public void NothingAnswersWhileTheFadeRuns()
    {
        // Builds without Start so only one frame runs and the opening fade is still going when
        // each command arrives.
        File.Delete(PlayerPrefs.FileName);
        foreach (string command in new[] { "right", Table })
        {
            game = Program.Build();
            Engine.Frame();
            Do(command);

            Assert.Equal("1N", game.directionName);
            Assert.Equal("BLANK", game.sceneName);
        }
    }

    [Fact]
    public void TheLockedDoorOnlyRattlesAndTheDialsWrapRound()
    {
        NewGame();
        Do("left", "left", Door);
        Assert.True(Sound(4).isPlaying);
        Assert.Equal("Room/1S", Program.Layer(0));
        // The loaded scene is still the main one, so a locked door loads nothing.
        Assert.Equal(Program.MainScene, SceneManager.loadedScene);

        game.lockLid = false;
        // One turn past 25 wraps the first dial round to 0.
        game.al1 = 25;
        Do(Lock, Dial[0]);
        Assert.Equal("CloseUp/AL1_0", Program.Layer(1));
    }

    [Fact]
    public void QuitSavesProgress()
    {
        NewGame();
        Do("right");
        // Quit calls OnApplicationQuit, which saves the direction turned to.
        Engine.Quit();

        Assert.Equal("1E", PlayerPrefs.GetString("DIRECTION"));
    }

    [Fact]
    public void ATapOnAnotherScreenSizeLandsOnTheSameSpot()
    {
        NewGame();
        Screen.width = 1200;
        Screen.height = 2048;
        // The point 600,1000 is Table's 300,500 doubled; at this screen size it still opens the
        // table, so taps are scaled by screen size.
        Do("tap 600 1000");

        Assert.Equal("TABLE", game.sceneName);
    }
}
