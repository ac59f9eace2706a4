using System.IO;
using UnityEngine;
using Xunit;

//エンジンの代役は静的なので、テストは一つずつ走らせる
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    //新しいプレイヤーのデータでメインシーンを開始する
    static GameController NewGame()
    {
        File.Delete(PlayerPrefs.FileName);
        GameController game = Program.Build();
        Program.Settle();
        return game;
    }

    [Fact]
    public void NewGameShowsRoomOneNorthWithTheRockOnTheRightTable()
    {
        GameController game = NewGame();

        Assert.False(game.disabledUI);
        Assert.True(game.fadingAlpha <= 0f);
        Assert.Equal("Room/1N", Program.Layer(0));
        Assert.Equal("Room/1N_ROCK1_4", Program.Layer(1));
        Assert.True(game.turnRightButton.gameObject.activeSelf);
        Assert.True(game.turnLeftButton.gameObject.activeSelf);
        Assert.False(game.goBackButton.gameObject.activeSelf);
        Assert.False(game.tipsButton.gameObject.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("CHAPTERNUM"));
    }
}
