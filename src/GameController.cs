/*
 * Runs a one-room escape puzzle in Unity. It tracks where the player stands, which close-up is
 * open, the status of every item and the puzzle flags, and turns them into a base sprite plus nine
 * overlay sprites. Update passes each release of the primary pointer to CheckAction, which tests
 * it against fixed rectangles in a 600 by 1024 reference space and changes the view, item statuses
 * or puzzle flags. CheckAction then ends in SetScene, which rebuilds every layer, the direction
 * buttons and the item bar from that state. Coroutines play frame animations and fades while
 * disabledUI blocks taps, then record the outcome. Most changes are written to PlayerPrefs by
 * SaveData, and Start restores them through LoadData before its first redraw.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using maio;
/// <summary>
/// Needs at least sixteen AudioSource components on the same GameObject, because SetSound binds
/// them by position, and needs every public reference assigned, since Start reads them without
/// checks.
/// </summary>
public class GameController : MonoBehaviour
{
    /// <summary>
    /// Pointer position in screen pixels, with the origin at the bottom left. CheckTouchPos reads
    /// it again on every test, so the value stored in Update only feeds the debug log.
    /// </summary>
    Vector3 touchPos;
    /// <summary>
    /// Two characters: a floor digit followed by a compass letter, such as "1N" or "2S". The turn
    /// buttons rotate the letter, SetScene uses the whole string as the wall image name, and it
    /// uses the digit to decide whether the ambient loop plays.
    /// </summary>
    public string directionName;
    /// <summary>
    /// "BLANK" means the player is looking at a wall of the room. Any other value names the open
    /// close-up, which SetScene loads under CloseUp/ and CheckAction uses to choose its tap rules.
    /// </summary>
    public string sceneName;
    /// <summary>
    /// Item selected in the item bar, or "BLANK". CheckAction treats it as the item being used on a
    /// tap, for example DRIVER on the screws, NOTE on the lit hole or a rock on a table slot.
    /// </summary>
    public string hotItemName;
    /// <summary>
    /// Item shown full screen while itemMode is on. SetScene loads its picture from the Item/
    /// folder under this name.
    /// </summary>
    public string currentItemName;
    /// <summary>
    /// While true, Update skips CheckAction and the turn, back, item box, information and tips
    /// handlers return at once. Animation coroutines, fades, CheckBtn and the tips dialog raise it.
    /// </summary>
    public bool disabledUI = false;
    /// <summary>
    /// True while an item is shown full screen. It takes priority over sceneName in both SetScene
    /// and CheckAction, and the back button then only leaves this view.
    /// </summary>
    public bool itemMode;
    /// <summary>
    /// One-shot flag. GotItemProcedure raises it, and the next SetScene plays the pickup sound and
    /// lowers it again, so the sound plays once per pickup however many redraws follow.
    /// </summary>
    public bool gotItem;
    /// <summary>
    /// Read from PlayerPrefs by LoadData and used only to decide whether the tips button is shown.
    /// </summary>
    public bool japanMode;
    /// <summary>
    /// Mirrors the last SwitchButtons call and is saved and restored with the rest of the state.
    /// </summary>
    public bool buttonStat;
    /// <summary>
    /// 0 from PlayerPrefs means there is no saved game, so LoadData starts fresh and stores 1.
    /// EndAnime stores 2 before loading the End scene.
    /// </summary>
    public int chapterNum;
    /// <summary>
    /// Hint index from 1 to 9 chosen by goTips from the puzzle flags and saved right before the
    /// Tips scene loads.
    /// </summary>
    public int tipsNum;
    public Button turnRightButton;
    public Button turnLeftButton;
    public Button goBackButton;
    public Button informationButton;
    public Button tipsButton;
    /// <summary>
    /// Holds the base object and the nine overlay objects whose SpriteRenderers Start caches for
    /// the layer stack.
    /// </summary>
    public SceneLayers currentScene;
    /// <summary>
    /// Ratios of the reference size to the real screen size. AdjustTouchPoint recomputes them
    /// before each hit test, so a change in resolution or orientation is picked up.
    /// </summary>
    float adjustWidth;
    float adjustHeight;
    /// <summary>
    /// Object covering the scene whose sprite and material alpha are animated by FadeIn and
    /// EndAnime.
    /// </summary>
    public GameObject fadingMask;
    public float fadingAlpha;   //フェイドイン・アウトさせるレイヤの不透明度（1で不透明/白/ﾌｪｲﾄﾞｲﾝ、0で透明/ﾌｪｲﾄﾞｱｳﾄ）
    public float overWrapAlpha; //ボタン等で上塗りすると、数値が上がって白飛びしていしまうので、補正値
    public float fadeTime;      //テクスチャを切り替えるまでの時間（ｻｰﾋﾞｽ開始後から換算して）
    public float counter;       //フェード時間が経過した(overwrapAlphaも考慮した)かどうか判定
    /// <summary>
    /// Layer 0 of the scene stack. ol1Sprite to ol9Sprite are layers 1 to 9, matching the index
    /// passed to SetSceneImage and ClearSceneImage. The frame animations draw on layer 9, above
    /// everything else.
    /// </summary>
    SpriteRenderer baseSprite;
    SpriteRenderer ol1Sprite;
    SpriteRenderer ol2Sprite;
    SpriteRenderer ol3Sprite;
    SpriteRenderer ol4Sprite;
    SpriteRenderer ol5Sprite;
    SpriteRenderer ol6Sprite;
    SpriteRenderer ol7Sprite;
    SpriteRenderer ol8Sprite;
    SpriteRenderer ol9Sprite;
    SpriteRenderer fadingSprite;
    /// <summary>
    /// Tips confirmation dialog. ShowAlert shows or hides it together with leftButton, which goes
    /// on to the tips, and rightButton, which cancels.
    /// </summary>
    public GameObject alert;
    public Button leftButton;
    public Button rightButton;
    Image leftButtonImage;
    Image rightButtonImage;
    Image alertImage;
    /// <summary>
    /// Clock shared by FadeIn and EndAnime. fadetime is the length it is divided by to give the
    /// mask alpha.
    /// </summary>
    float time;
    public float fadetime;
    /// <summary>
    /// Looked up by itemName with linear searches. Each itemStatus holds one of the item state
    /// constants declared below.
    /// </summary>
    public Item[] item;             //全アイテム
    /// <summary>
    /// The seven slots of the item bar. When eight or more items are owned, box 1 can hold the left
    /// page arrow and box 7 the right page arrow instead of an item.
    /// </summary>
    public ItemBox itemBox1;
    public ItemBox itemBox2;
    public ItemBox itemBox3;
    public ItemBox itemBox4;
    public ItemBox itemBox5;
    public ItemBox itemBox6;
    public ItemBox itemBox7;
    /// <summary>
    /// UI images of the seven slots. Start takes their Image components into itemImage1 to
    /// itemImage7, and DisplayItems puts each item's small sprite there.
    /// </summary>
    public Image itemBoxImage1;
    public Image itemBoxImage2;
    public Image itemBoxImage3;
    public Image itemBoxImage4;
    public Image itemBoxImage5;
    public Image itemBoxImage6;
    public Image itemBoxImage7;
    Image itemImage1;
    Image itemImage2;
    Image itemImage3;
    Image itemImage4;
    Image itemImage5;
    Image itemImage6;
    Image itemImage7;
    /// <summary>
    /// Filler for empty slots. Its itemName has to be "BLANK", because ListUpOwnItems finds free
    /// slots by that name and the box handlers ignore taps on it.
    /// </summary>
    public Item blankItem;
    /// <summary>
    /// Page markers. Their itemName has to be "LeftArrow" and "RightArrow" for the box 1 and box 7
    /// handlers to flip pages rather than select them.
    /// </summary>
    public Item leftArrow;
    public Item rightArrow;
    /// <summary>
    /// DisplayItems reads indexes 0 to 11 once eight items are owned, so this array needs at least
    /// twelve entries.
    /// </summary>
    public Item[] ownItem;          //所有アイテム;
    bool itemBoxPage;               //BOXの表示ページ：true左（未取得アイテム）、false右（取得済アイテム）

    const float refWidth = 600f;    //基準とする解像度 [横]
    const float refHeight = 1024f;  //基準とする解像度 [縦]
    //アイテムの状態
    const int ORIGIN = 0;           //未
    const int OWNED = 1;            //持っている
    /// <summary>
    /// PLACED1 to PLACED4 also serve as the four table slots: table1Pos to table4Pos pass PLACED1
    /// to PLACED4 to PutRock. NOTE uses PLACED1 to mean it is lying in the lit hole.
    /// </summary>
    const int PLACED1 = 2;          //置かれている１
    const int PLACED2 = 3;          //置かれている２
    const int PLACED3 = 4;          //置かれている３
    const int PLACED4 = 5;          //置かれている４
    const int PLACED5 = 6;          //置かれている５
    const int DISPOSED = 7;         //捨てる
    //台の状態
    const int NOTHING = 0;          //何もない
    /// <summary>
    /// These are the values of nowTable, the mechanism the TABLE close-up currently shows raised.
    /// CheckRock and the animation coroutines set it, and it is saved.
    /// </summary>
    const int BOOK = 1;             //本
    const int TABLE = 2;            //テーブル
    const int LADDER = 3;           //脚立
    const int TREE = 4;             //木
    const int DRIVER = 5;           //ドライバー

    /// <summary>
    /// Resource path for each layer, rebuilt from scratch by every SetScene call. "BLANK" leaves
    /// that layer empty.
    /// </summary>
    string baseStr;
    string ol1Str;
    string ol2Str;
    string ol3Str;
    string ol4Str;
    string ol5Str;
    string ol6Str;
    string ol7Str;
    string ol8Str;
    string ol9Str;

    //シーンストック
    public string sceneStock1;
    /// <summary>
    /// Back stack of close-ups, newest in sceneStock1. StockScene pushes onto it, the back button
    /// pops it, and "BLANK" on top means going back returns to the wall view. The stack is not
    /// saved.
    /// </summary>
    public string sceneStock2;
    public string sceneStock3;
    public string sceneStock4;
    //シーン記録
    public bool sceneLook;          //開いている/見ているかどうか
    /// <summary>
    /// Cleared in several places; the shown code does not read it.
    /// </summary>
    public bool itemLook;           //見える状態かどうか（透明かどうか）
    //ギミック記録
    public int gimmickTrigger;     //プレイヤー「開始」、ギミック「2」 
    public int gimmickTrigger2;
    /// <summary>
    /// Letter dials of the door lock, each from 0 to 25, advanced by taps with wrap-around. The
    /// door opens once they read 19, 4, 0, 17 while holeLight is on.
    /// </summary>
    public int al1;
    public int al2;
    public int al3;
    public int al4;
    //ギミック
    public bool entryFlag;          //ゲーム開始したかどうか
    public bool fadeFlag;           //フェードをかけるか
    /// <summary>
    /// Lamp colour flags. The first letter after "light" is the lamp (left, centre, right) and the
    /// second is the colour channel (red, green, blue). SetScene derives all nine from the three
    /// lever positions on every redraw.
    /// </summary>
    public bool lightLR, lightLG, lightLB;
    public bool lightCR, lightCG, lightCB;
    public bool lightRR, lightRG, lightRB;
    /// <summary>
    /// Hole buttons pressed so far, in order, with 0 meaning none yet. CheckBtn reads them after
    /// the third press and resets all three.
    /// </summary>
    public int btn1;
    public int btn2;
    public int btn3;
    public bool doorLock;           //ドア施錠状態どうか
    public bool holeLight;          //光が灯ったかどうか
    public bool sc1;                //sc1がそこにあるかどうか
    public bool sc2;
    public bool sc3;
    public bool sc4;
    public bool lockLid;            //蓋が有るかどうか
    public bool smallRoomOpen;      //小部屋へのドアが開いているかどうか
    public bool holeRock;           //穴に隠してある石を取ったかどうか
    public bool bookFlag;           //本を開いて石を確認したか
    public bool tableFlag;          //机を動かした石を確認したか
    public bool treeFlag;           //木を動かして石を確認したか
    public bool ladderFlag;         //脚立を動かして穴のことを見たか
    public bool driverFlag;         //ドライバーの在り処がわかるギミックを見たか
    /// <summary>
    /// Lever positions from 0 to 7. Lever L sets the red channel of the three lamps, C the green
    /// and R the blue.
    /// </summary>
    public int leverPosition_L;
    public int leverPosition_C;
    public int leverPosition_R;
    /// <summary>
    /// One of NOTHING to DRIVER. It chooses what the TABLE close-up and the north wall show.
    /// </summary>
    public int nowTable;

    /// <summary>
    /// The sixteen sources below are bound by component order in SetSound, so this field order
    /// documents the expected AudioSource order.
    /// </summary>
    AudioSource ambientSound;       //環境音
    AudioSource getSound;           //アイテムGET
    AudioSource clickSound;         //クリック
    AudioSource closeDoorSound;     //ドアを落とす
    AudioSource doorLockSound;      //鍵閉まり音
    AudioSource ironDoorShutSound;  //鉄製ドアショートするおん
    AudioSource dropSound;          //物落とす音
    AudioSource metallicSound;      //金属音
    AudioSource paperSound;         //紙音
    AudioSource rockWallSound;      //岩めりめり
    AudioSource screwSound;         //ビス外す音
    AudioSource searchSound;        //調べるとき
    AudioSource shelfOpenSound;     //棚開く音
    AudioSource shortSound;         //ショート音
    AudioSource unlockSound;        //解錠音
    AudioSource unlock2Sound;       //解錠音2
    /*==================================================================================*/
    //タッチポイント
    TouchPoint allPos;       //スタート・ゴール等回転リセット必要な時場所ごとの外周
    TouchPoint windowClosePos;   //インフォウィンドウ閉
    TouchPoint resetPos;         //インフォリセット
    TouchPoint languagePos;      //インフォ言語
    TouchPoint windowAllPos;     //言語ウィンドウ
    TouchPoint japanesePos;      //言語日本語
    TouchPoint englishPos;       //言語英語

    TouchPoint morePos;          //言語もっとどがつくと
    TouchPoint resultPos;        //ゴール画像
    TouchPoint tablePos;         //机（外面）
    TouchPoint doorPos;          //ドア
    TouchPoint lockPos;          //鍵付きドア
    TouchPoint leverLPos;        //レバー(L:上下左右)
    TouchPoint leverCPos;        //レバー(C:上下左右)
    TouchPoint leverRPos;        //レバー(R:上下左右)
    TouchPoint leverPos;         //レバーパズルのレバー
    TouchPoint table1Pos;        //机（中身A）
    TouchPoint table2Pos;        //机（中身B）
    TouchPoint table3Pos;        //机（中身C）
    TouchPoint table4Pos;        //机（中身D）
    TouchPoint holePos;          //穴
    TouchPoint btn1Pos; 
    TouchPoint btn2Pos;
    TouchPoint btn3Pos; 
    TouchPoint btn4Pos; 
    TouchPoint btn5Pos; 
    TouchPoint btn6Pos; 
    TouchPoint btn7Pos; 
    TouchPoint btn8Pos; 
    TouchPoint chairSLPos;       //左の椅子
    TouchPoint chairSCPos;       //中央の椅子
    TouchPoint chairSRPos;       //右の椅子
    TouchPoint rock3Pos;         //中央の椅子の壁に隠した石のタップポイント
    TouchPoint centerPos;        //中央
    TouchPoint ladderPos;        //脚立
    TouchPoint rock4Pos;
    TouchPoint al1Pos;           //アルファベット１
    TouchPoint al2Pos;           //アルファベット２
    TouchPoint al3Pos;           //アルファベット３
    TouchPoint al4Pos;           //アルファベット４
    TouchPoint chairE1Pos;       //左の椅子
    TouchPoint chairE2Pos;       //中央の椅子
    TouchPoint chairE3Pos;       //右の椅子
    TouchPoint chairE4Pos;       //奥の椅子
    TouchPoint chairWRPos;       //左の椅子
    TouchPoint chairWLPos;       //右の椅子
    TouchPoint sc1Pos;
    TouchPoint sc2Pos;
    TouchPoint sc3Pos;
    TouchPoint sc4Pos;
    TouchPoint ladderUpPos;      //拡立上段
    TouchPoint tableCenterPos;   //机中心
    TouchPoint smallLadderUpPos;
    TouchPoint smallRoomPos;     //小部屋
    TouchPoint keyHolePos;       //鍵穴
    TouchPoint tableKeyPos;      //机中心の鍵
    TouchPoint rock5Pos;         
    TouchPoint chair2Pos; 

    /*==================================================================================*/
    
    public const string MEDIA_ID = "YOUR_MAIO_MEDIA_ID";

    // Use this for initialization
    void Start ()
    {
        // Each Maio event handler only writes a log line. The only ad call in this class is
        // Maio.Show in OnLeftButtonClicked.
        Maio.OnInitialized += () =>
        {
            Debug.Log("Maio.OnInitialized");
        };
        Maio.OnChangedCanShow += (string zoneId, bool newValue) =>
        {
            Debug.Log(string.Format("Maio.OnChangedCanShow('{0}', {1})", zoneId, newValue));
        };
        Maio.OnStartAd += (string zoneId) =>
        {
            Debug.Log(string.Format("Maio.OnStartAd('{0}')", zoneId));
        };
        Maio.OnFinishedAd += (string zoneId, int playtime, bool skipped, string rewardParam) =>
        {
            Debug.Log(string.Format("Maio.OnFinishedAd('{0}', {1}, {2}, '{3}')", zoneId, playtime, skipped, rewardParam));
        };
        Maio.OnClickedAd += (string zoneId) =>
        {
            Debug.Log(string.Format("Maio.OnClickedAd('{0}')", zoneId));
        };
        Maio.OnClosedAd += (string zoneId) =>
        {
            Debug.Log(string.Format("Maio.OnClosedAd('{0}')", zoneId));
        };
        Maio.OnFailed += (string zoneId, Maio.FailReason reason) =>
        {
            Debug.Log(string.Format("Maio.OnFailed('{0}', {1}", zoneId, reason));
        };
        Maio.Start(MEDIA_ID);

        // Caches the renderers of the base layer and the nine overlays, so that SetSceneImage and
        // ClearSceneImage only swap sprites.
        baseSprite = currentScene.baseLayer.GetComponent<SpriteRenderer>();
        ol1Sprite = currentScene.overLay1.GetComponent<SpriteRenderer>();
        ol2Sprite = currentScene.overLay2.GetComponent<SpriteRenderer>();
        ol3Sprite = currentScene.overLay3.GetComponent<SpriteRenderer>();
        ol4Sprite = currentScene.overLay4.GetComponent<SpriteRenderer>();
        ol5Sprite = currentScene.overLay5.GetComponent<SpriteRenderer>();
        ol6Sprite = currentScene.overLay6.GetComponent<SpriteRenderer>();
        ol7Sprite = currentScene.overLay7.GetComponent<SpriteRenderer>();
        ol8Sprite = currentScene.overLay8.GetComponent<SpriteRenderer>();
        ol9Sprite = currentScene.overLay9.GetComponent<SpriteRenderer>();
        fadingSprite = fadingMask.GetComponent<SpriteRenderer>();
        // The two dialog buttons and the dialog image; ShowAlert toggles their GameObjects.
        leftButtonImage = leftButton.GetComponent<Image>();
        rightButtonImage = rightButton.GetComponent<Image>();
        alertImage = alert.GetComponent<Image>();
        fadingAlpha = 0f;
        disabledUI = false;
        //アイテムボックスのImageコンポーネント取得
        itemImage1 = itemBoxImage1.GetComponent<Image>();
        itemImage2 = itemBoxImage2.GetComponent<Image>();
        itemImage3 = itemBoxImage3.GetComponent<Image>();
        itemImage4 = itemBoxImage4.GetComponent<Image>();
        itemImage5 = itemBoxImage5.GetComponent<Image>();
        itemImage6 = itemBoxImage6.GetComponent<Image>();
        itemImage7 = itemBoxImage7.GetComponent<Image>();
        // Order matters here. SetSound binds the AudioSources that SetScene uses. SetPos builds
        // the rectangles CheckAction tests. LoadData restores the view, japanMode and the puzzle
        // state before SwitchButtons draws the first frame through SetScene.
        SetSound();
        AdjustTouchPoint();
        SetPos();
        LoadData();
        SwitchButtons(true);
        // Runs after that first draw. The fields below start each session in the same state, and
        // SetScene runs again at the end of Start.
        ClearSelectedItemBox();
        itemBoxPage = true;
        gotItem = false;
        // Selection and item view are not saved, so every session starts with nothing selected and
        // no item open.
        currentItemName = hotItemName = "BLANK";
        itemMode = false;
        // Hides the tips dialog and, because ShowAlert(false) does so, also sets disabledUI to
        // false.
        ShowAlert(false);

        // The stack starts empty. A close-up restored from a save therefore returns straight to
        // the wall view on the first back press.
        sceneStock1 = sceneStock2 = sceneStock3 = sceneStock4 = "BLANK";

        sceneLook = itemLook = false;

        //gimmickTrigger = ゲームスタート時に算出  0=ﾌﾟﾚｲﾔｰ毎の開始，1=未定，2=プレイヤー未開始（タイトル再開等），3～99=各ギミック，100=クリア
        //gimmickTrigger2は別の管理に使ってよい
        gimmickTrigger = gimmickTrigger2 = 0;   //チュートリアル用

        // Clears any half-entered hole button sequence; these values are not saved.
        btn1 = btn2 = btn3 = 0;

        // Makes the next SetScene start the opening fade. It is set after SwitchButtons, so the
        // first draw above does not use it up.
        entryFlag = true;
        fadeFlag = false;

        // SetScene repeats this check on every redraw, so this only matters until the call below.
        if(japanMode)
        {
            tipsButton.gameObject.SetActive(true);
        }
        else
        {
            tipsButton.gameObject.SetActive(false);
        }
        // Second draw. It sees entryFlag and starts FadeIn(1f, 2f): the mask stays opaque for one
        // second and then fades over about two, with taps blocked.
        SetScene();
    }

    // Update is called once per frame
    void Update ()
    {
        // Reacts to the release of the primary pointer, not the press, and only once per release.
        if (Input.GetMouseButtonUp(0))
        {
            touchPos = Input.mousePosition;
            Debug.Log("X= " + touchPos.x + " Y= " + touchPos.y);
            // Taps made during animations, fades or the tips dialog are dropped, not queued.
            if (!disabledUI)
            {
                CheckAction();
            }
        }
    }

    void Awake()
    {
    }

    void OnApplicationQuit()    //強制終了対策
    {
        // Stops the ambient loop and writes the current state, so the session can be resumed by
        // LoadData.
        ambientSound.Stop();
        SaveData();
    }

    IEnumerator MomentStop()
    {
        // Blocks taps for 0.3 seconds, then unblocks them.
        disabledUI = true;
        yield return new WaitForSeconds(0.3f);
        disabledUI = false;
    }

    public void OnTurnRightButtonClicked()
    {
        // The turn buttons are only shown on the wall view, so sceneName is "BLANK" here.
        if (disabledUI) { return; }
        searchSound.Play();
        // Clockwise turn on the same floor: the letter goes N to E to S to W to N and the digit is
        // kept. For example "1S" becomes "1W". directionName must have at least two characters or
        // Substring throws.
        string direction = directionName.Substring(1, 1);
        if (direction == "N") { direction = "E"; }
        else if (direction == "E") { direction = "S"; }
        else if (direction == "S") { direction = "W"; }
        else if (direction == "W") { direction = "N"; }
        // Closes the book page, so a book opened earlier starts closed next time.
        sceneLook = false;
        directionName = directionName.Substring(0, 1) + direction;
        SetScene();
    }

    public void OnTurnLeftButtonClicked()
    {
        // Counter-clockwise turn: N to W to S to E to N, so "1N" becomes "1W".
        if (disabledUI) { return; }
        searchSound.Play();
        string direction = directionName.Substring(1, 1);
        if (direction == "N") { direction = "W"; }
        else if (direction == "W") { direction = "S"; }
        else if (direction == "S") { direction = "E"; }
        else if (direction == "E") { direction = "N"; }
        sceneLook = false;
        directionName = directionName.Substring(0, 1) + direction;
        SetScene();
    }

    public void OnGoBackButtonClicked()
    {
        if (disabledUI) { return; }
        // In item view the back button only closes the item and clears the selection. sceneName
        // and the back stack stay as they were.
        if (itemMode)
        {
            itemMode = false;
            hotItemName = currentItemName = "BLANK";
            itemLook = false;
            ClearSelectedItemBox();
        }
        else
        {
            //前のシーンへ
            //もしノートを持っていたらノートに関する処理
            if (sceneName == "DOORLOCK")
            {
                // Leaving the lock close-up saves the dial positions, because the dial taps
                // themselves only redraw.
                SaveData();
            }

            // A note lying in the lit hole goes back to the hand whenever the player backs out of
            // a close-up, so the hole never keeps it between visits.
            if (GetItemStatus("NOTE") == PLACED1)
            {
                SetItemStatus("NOTE", OWNED, true);
                SaveData();
            }

            // Discards a partly entered hole button sequence.
            btn1 = btn2 = btn3 = 0;

            // Pops the stack: the newest entry becomes the view, the others move up, and "BLANK"
            // fills the bottom. Popping an empty stack lands on the wall view.
            sceneName = sceneStock1;
            sceneStock1 = sceneStock2;
            sceneStock2 = sceneStock3;
            sceneStock3 = sceneStock4;
            sceneStock4 = "BLANK";
            sceneLook = false;
            gimmickTrigger = 0;
            sceneLook = false;
        }
        // Plays on both paths and is followed by a full redraw of whichever view is now current.
        searchSound.Play();
        SetScene();
    }

    public void SetScene()
    {
        // Clears layers 0 to 9 first, so nothing from the previous view or from an animation frame
        // left on layer 9 survives.
        for (int i= 0; i <= 9; i++)
        {
            ClearSceneImage(i);
        }

        baseStr = ol1Str = ol2Str = ol3Str = ol4Str = ol5Str = ol6Str = ol7Str = ol8Str = ol9Str = "BLANK";

        //ライトの状態を設定
        switch (leverPosition_L)
        {
            case 0: lightLR = lightCR = lightRR = false; break;
            case 1: lightLR = true; lightCR = lightRR = false; break;
            case 2: lightCR = true; lightLR = lightRR = false; break;
            case 3: lightRR = true; lightLR = lightCR = false; break;
            case 4: lightLR = lightCR = true; lightRR = false; break;
            case 5: lightRR = lightCR = true; lightLR = false; break;
            case 6: lightRR = lightLR = true; lightCR = false; break;
            case 7: lightLR = lightCR = lightRR = true; break;
            default: break;
        }

        // Same table for the green channel. For example, L at 4 and C at 1 give the left lamp red
        // and green and the centre lamp red only.
        switch (leverPosition_C)
        {
            case 0: lightLG = lightCG = lightRG = false; break;
            case 1: lightLG = true; lightCG = lightRG = false; break;
            case 2: lightCG = true; lightLG = lightRG = false; break;
            case 3: lightRG = true; lightLG = lightCG = false; break;
            case 4: lightLG = lightCG = true; lightRG = false; break;
            case 5: lightRG = lightCG = true; lightLG = false; break;
            case 6: lightRG = lightLG = true; lightCG = false; break;
            case 7: lightLG = lightCG = lightRG = true; break;
            default: break;
        }

        // Same table for the blue channel.
        switch (leverPosition_R)
        {
            case 0: lightLB = lightCB = lightRB = false; break;
            case 1: lightLB = true; lightCB = lightRB = false; break;
            case 2: lightCB = true; lightLB = lightRB = false; break;
            case 3: lightRB = true; lightLB = lightCB = false; break;
            case 4: lightLB = lightCB = true; lightRB = false; break;
            case 5: lightRB = lightCB = true; lightLB = false; break;
            case 6: lightRB = lightLB = true; lightCB = false; break;
            case 7: lightLB = lightCB = lightRB = true; break;
            default: break;
        }

        // The item view overrides everything else. The item picture is the only layer and gets no
        // Room/ or CloseUp/ prefix.
        if (itemMode)
        {
            baseStr = "Item/" + currentItemName;
        }
        else if (sceneName == "BLANK")
        {
            // Wall view. The base image is named after directionName, and some walls add overlays
            // or swap the base according to puzzle state.
            baseStr = directionName;
            if (directionName == "1N")
            {
                // The north wall mirrors the table. With nothing raised it overlays each rock in
                // the slot it occupies; otherwise the base becomes the raised mechanism.
                switch(nowTable)
                {
                    case NOTHING:
                        switch (GetItemStatus("ROCK1"))
                        {
                            case PLACED1: ol1Str = "1N_ROCK1_1"; break;
                            case PLACED2: ol1Str = "1N_ROCK1_2"; break;
                            case PLACED3: ol1Str = "1N_ROCK1_3"; break;
                            // An untouched ROCK1 is drawn in slot 4, which is where the TABLE
                            // close-up lets the player first pick it up.
                            case ORIGIN:
                            case PLACED4: ol1Str = "1N_ROCK1_4"; break;
                            default: break;
                        }
                        switch (GetItemStatus("ROCK2"))
                        {
                            case PLACED1: ol2Str = "1N_ROCK2_1"; break;
                            case PLACED2: ol2Str = "1N_ROCK2_2"; break;
                            case PLACED3: ol2Str = "1N_ROCK2_3"; break;
                            case PLACED4: ol2Str = "1N_ROCK2_4"; break;
                            default: break;
                        }
                        switch (GetItemStatus("ROCK3"))
                        {
                            case PLACED1: ol3Str = "1N_ROCK3_1"; break;
                            case PLACED2: ol3Str = "1N_ROCK3_2"; break;
                            case PLACED3: ol3Str = "1N_ROCK3_3"; break;
                            case PLACED4: ol3Str = "1N_ROCK3_4"; break;
                            default: break;
                        }
                        switch (GetItemStatus("ROCK4"))
                        {
                            case PLACED1: ol4Str = "1N_ROCK4_1"; break;
                            case PLACED2: ol4Str = "1N_ROCK4_2"; break;
                            case PLACED3: ol4Str = "1N_ROCK4_3"; break;
                            case PLACED4: ol4Str = "1N_ROCK4_4"; break;
                            default: break;
                        }
                        switch (GetItemStatus("ROCK5"))
                        {
                            case PLACED1: ol5Str = "1N_ROCK5_1"; break;
                            case PLACED2: ol5Str = "1N_ROCK5_2"; break;
                            case PLACED3: ol5Str = "1N_ROCK5_3"; break;
                            case PLACED4: ol5Str = "1N_ROCK5_4"; break;
                            default: break;
                        }
                        break;
                    case LADDER:
                        // The raised ladder is only drawn while the ladder has not been taken.
                        // After that, the plain wall shows.
                        if(GetItemStatus("LADDER") == ORIGIN)
                        {
                            baseStr = "1N_LADDER";
                        }
                        break;
                    case BOOK:
                        baseStr = "1N_BOOK";
                        break;
                    case TABLE:
                        baseStr = "1N_TABLE";
                        break;
                    case TREE:
                        // LADDER becomes DISPOSED when it is used in the TABLETREE close-up, and
                        // from then on the tree images include it.
                        if(GetItemStatus("LADDER") == DISPOSED)
                        {
                            baseStr = "1N_TREEL";
                        }
                        else
                        {
                            baseStr = "1N_TREE";
                        }
                        break;
                    case DRIVER:
                        baseStr = "1N_DRIVER";
                        break;
                    default: break;
                }
            }
            else if (directionName == "1E")
            {
                // The right half of the note stays visible on the east wall until it is picked up
                // in CHAIR_E2.
                if(GetItemStatus("NOTE_R") == ORIGIN)
                {
                    ol7Str = "1E_NOTE";
                }

                // Colour of the left lamp from its three channels. All three give RGB, red and
                // green give YELLOW, red and blue give MAGENTA, green and blue give CYAN, a single
                // channel gives its own colour, and none leaves overlay 4 empty.
                if (lightLR)
                {
                    if (lightLG)
                    {
                        if (lightLB)
                        {
                            ol4Str = "1E_RGB_L";
                        }
                        else
                        {
                            ol4Str = "1E_YELLOW_L";
                        }
                    }
                    else
                    {
                        if (lightLB)
                        {
                            ol4Str = "1E_MAGENTA_L";
                        }
                        else
                        {
                            ol4Str = "1E_RED_L";
                        }
                    }
                }
                else
                {
                    if (lightLG)
                    {
                        if (lightLB)
                        {
                            ol4Str = "1E_CYAN_L";
                        }
                        else
                        {
                            ol4Str = "1E_GREEN_L";
                        }
                    }
                    else
                    {
                        if (lightLB)
                        {
                            ol4Str = "1E_BLUE_L";
                        }
                    }
                }

                // Same mixing for the centre lamp, drawn on overlay 5.
                if (lightCR)
                {
                    if (lightCG)
                    {
                        if (lightCB)
                        {
                            ol5Str = "1E_RGB_C";
                        }
                        else
                        {
                            ol5Str = "1E_YELLOW_C";
                        }
                    }
                    else
                    {
                        if (lightCB)
                        {
                            ol5Str = "1E_MAGENTA_C";
                        }
                        else
                        {
                            ol5Str = "1E_RED_C";
                        }
                    }
                }
                else
                {
                    if (lightCG)
                    {
                        if (lightCB)
                        {
                            ol5Str = "1E_CYAN_C";
                        }
                        else
                        {
                            ol5Str = "1E_GREEN_C";
                        }
                    }
                    else
                    {
                        if (lightCB)
                        {
                            ol5Str = "1E_BLUE_C";
                        }
                    }
                }

                // Same mixing for the right lamp, drawn on overlay 6.
                if (lightRR)
                {
                    if (lightRG)
                    {
                        if (lightRB)
                        {
                            ol6Str = "1E_RGB_R";
                        }
                        else
                        {
                            ol6Str = "1E_YELLOW_R";
                        }
                    }
                    else
                    {
                        if (lightRB)
                        {
                            ol6Str = "1E_MAGENTA_R";
                        }
                        else
                        {
                            ol6Str = "1E_RED_R";
                        }
                    }
                }
                else
                {
                    if (lightRG)
                    {
                        if (lightRB)
                        {
                            ol6Str = "1E_CYAN_R";
                        }
                        else
                        {
                            ol6Str = "1E_GREEN_R";
                        }
                    }
                    else
                    {
                        if (lightRB)
                        {
                            ol6Str = "1E_BLUE_R";
                        }
                    }
                }
                // Lever images by position. For example, leverPosition_L at 3 loads 1E_L3 on
                // overlay 1.
                ol1Str = "1E_L" + leverPosition_L;
                ol2Str = "1E_C" + leverPosition_C;
                ol3Str = "1E_R" + leverPosition_R;
            }
            else if (directionName == "1W")
            {
                // While the room is locked, the west wall shows, in order of precedence, the rock
                // still in the hole, the revealed ROCK5, or the lit hole; otherwise the plain
                // wall. After unlocking it shows the open image.
                if(doorLock)
                {
                    if(GetItemStatus("ROCK2")==ORIGIN)
                    {
                        baseStr = "1W_ROCK";
                    }else if(GetItemStatus("ROCK5")==ORIGIN &&holeRock)
                    {
                        baseStr = "1W_ROCK5";
                    }else if(holeLight)
                    {
                        baseStr = "1W_LGT";
                    }
                }
                else
                {
                    baseStr = "1W_OPEN";
                }
            }
            else if (directionName == "1S")
            {
                // The lid overlay follows lockLid, the base switches to the open door once
                // doorLock is cleared, and the hidden rock shows until ROCK3 is taken.
                if (lockLid) { ol2Str = "1S_LID"; }
                if (!doorLock) { baseStr = "1S_OPEN"; }
                //石
                if(GetItemStatus("ROCK3") == ORIGIN) { ol3Str = "1S_ROCK"; }
            }

            // The second-floor east wall reuses three lamp images with fixed colours, whatever the
            // levers are set to.
            if(directionName == "2E")
            {
                ol2Str = "1E_RED_L";
                ol3Str = "1E_MAGENTA_C";
                ol4Str = "1E_RED_R";
            }

            //パスをResourcesから指定するために文字列の前に/RoomをつけてResourcesフォルダ直下じゃないと指定できなr
            //いので、各画像を修正。画像のパスはResources/Image/Room/ で、「1W.PNG」だったのを「1N」の様に挿入
            if (baseStr != "BLANK") { baseStr = "Room/" + baseStr; }
            // The "BLANK" checks keep empty layers empty; prefixing them would make SetScene try
            // to load a Room/BLANK sprite.
            if (ol1Str != "BLANK") { ol1Str = "Room/" + ol1Str; }
            if (ol2Str != "BLANK") { ol2Str = "Room/" + ol2Str; }
            if (ol3Str != "BLANK") { ol3Str = "Room/" + ol3Str; }
            if (ol4Str != "BLANK") { ol4Str = "Room/" + ol4Str; }
            if (ol5Str != "BLANK") { ol5Str = "Room/" + ol5Str; }
            if (ol6Str != "BLANK") { ol6Str = "Room/" + ol6Str; }
            if (ol7Str != "BLANK") { ol7Str = "Room/" + ol7Str; }
            if (ol8Str != "BLANK") { ol8Str = "Room/" + ol8Str; }
            if (ol9Str != "BLANK") { ol9Str = "Room/" + ol9Str; }
        }
        else
        {
            // Close-up view. The base defaults to sceneName, and the checks below swap it for a
            // variant that reflects the puzzle state. Several chair close-ups share the CHAIR
            // image.
            baseStr = sceneName;

            if (sceneName == "CHAIR2")
            {
                baseStr = "CHAIR";
            }

            // The centre chair on the south wall shows the hidden rock until ROCK3 is taken.
            if(sceneName == "CHAIR_SC")
            {
                if(GetItemStatus("ROCK3") == ORIGIN) { baseStr = "CHAIR_SC_ROCK"; }
            }

            if (sceneName == "CHAIR_E1")
            {
                baseStr = "CHAIR";
            }

            if (sceneName == "CHAIR_E2")
            {
                // The chair holding the right half of the note shows it until NOTE_R is picked up.
                if(GetItemStatus("NOTE_R") == ORIGIN)
                {
                    baseStr = "CHAIR_NOTE";
                }
                else
                {
                    baseStr = "CHAIR";
                }
            }

            // Second-floor version of that chair, drawn with its own image.
            if (sceneName == "CHAIR_E2_2")
            {
                baseStr = "CHAIRCHAIR";
            }

            if (sceneName == "CHAIR_E3")
            {
                baseStr = "CHAIR";
            }

            if (sceneName == "CHAIR_E4")
            {
                baseStr = "CHAIR";
            }

            if (sceneName == "CHAIR_E4_2")
            {
                baseStr = "CHAIR";
            }

            if (sceneName == "CHAIR_WL")
            {
                baseStr = "CHAIR";
            }

            if (sceneName == "CHAIR_WR")
            {
                baseStr = "CHAIR";
            }

            if (sceneName == "LADDERUP")
            {
                // The upper ladder view shows ROCK4 until it is taken.
                if(GetItemStatus("ROCK4") == ORIGIN)
                {
                    baseStr = "LADDERUP_ROCK";
                }
            }


            if (sceneName == "TABLECHAIR_BOOK")
            {
                // sceneLook is toggled by taps in CheckAction to open and close the book page.
                if (sceneLook) { baseStr = "TABLECHAIR_OPEN"; }
            }

            if (sceneName == "TABLECHAIR")
            {
                // The screwdriver stays visible until DRIVER is picked up.
                if (GetItemStatus("DRIVER") == ORIGIN) { baseStr = "TABLECHAIR_DRIVER"; }
            }

            if(sceneName == "SMALLTABLE")
            {
                // The left half of the note stays on the small table until NOTE_L is picked up.
                if(GetItemStatus("NOTE_L") == ORIGIN)
                {
                    baseStr = "SMALLTABLE_NOTE";
                }
            }

            if(sceneName == "TABLETABLE")
            {
                // The key stays visible on the table until KEY is picked up.
                if(GetItemStatus("KEY")==ORIGIN)
                {
                    baseStr = "TABLETABLE_KEY";
                }
            }

            if(sceneName == "TABLETREEUP")
            {
                // After SmallDoorAnime sets smallRoomOpen, the small door is drawn open.
                if(smallRoomOpen)
                {
                    baseStr = "TABLETREEUP_OPEN";
                }
            }

            if(sceneName == "TABLETREE")
            {
                if(GetItemStatus("LADDER") == DISPOSED)
                {
                    baseStr = "TABLETREE_LADDER";
                }
            }

            // TABLE close-up. With nothing raised, each rock is drawn in its slot. Otherwise the
            // base is the last frame of the matching animation, the same frame the coroutine
            // leaves on layer 0, so the handover is seamless.
            if (sceneName == "TABLE")
            {
                switch(nowTable)
                {
                    case NOTHING:
                        switch (GetItemStatus("ROCK1"))
                        {
                            // An untouched ROCK1 is drawn in slot 4, just like a placed one.
                            case ORIGIN: ol1Str = "TABLE_ROCK1_4"; break;
                            case PLACED1: ol1Str = "TABLE_ROCK1_1"; break;
                            case PLACED2: ol1Str = "TABLE_ROCK1_2"; break;
                            case PLACED3: ol1Str = "TABLE_ROCK1_3"; break;
                            case PLACED4: ol1Str = "TABLE_ROCK1_4"; break;
                            default: break;
                        }
                        switch (GetItemStatus("ROCK2"))
                        {
                            case PLACED1: ol2Str = "TABLE_ROCK2_1"; break;
                            case PLACED2: ol2Str = "TABLE_ROCK2_2"; break;
                            case PLACED3: ol2Str = "TABLE_ROCK2_3"; break;
                            case PLACED4: ol2Str = "TABLE_ROCK2_4"; break;
                            default: break;
                        }
                        switch (GetItemStatus("ROCK3"))
                        {
                            case PLACED1: ol3Str = "TABLE_ROCK3_1"; break;
                            case PLACED2: ol3Str = "TABLE_ROCK3_2"; break;
                            case PLACED3: ol3Str = "TABLE_ROCK3_3"; break;
                            case PLACED4: ol3Str = "TABLE_ROCK3_4"; break;
                            default: break;
                        }
                        switch (GetItemStatus("ROCK4"))
                        {
                            case PLACED1: ol4Str = "TABLE_ROCK4_1"; break;
                            case PLACED2: ol4Str = "TABLE_ROCK4_2"; break;
                            case PLACED3: ol4Str = "TABLE_ROCK4_3"; break;
                            case PLACED4: ol4Str = "TABLE_ROCK4_4"; break;
                            default: break;
                        }
                        switch (GetItemStatus("ROCK5"))
                        {
                            case PLACED1: ol5Str = "TABLE_ROCK5_1"; break;
                            case PLACED2: ol5Str = "TABLE_ROCK5_2"; break;
                            case PLACED3: ol5Str = "TABLE_ROCK5_3"; break;
                            case PLACED4: ol5Str = "TABLE_ROCK5_4"; break;
                            default: break;
                        }
                        break;
                    case LADDER:
                        // The first frame, LADDERANIME0000, is used once the ladder has been
                        // taken.
                        if(GetItemStatus("LADDER") == ORIGIN)
                        {
                            baseStr = "LADDERANIME0009";
                        }
                        else
                        {
                            baseStr = "LADDERANIME0000";
                        }
                        break;
                    case BOOK:
                        baseStr = "BOOKANIME0009";
                        break;
                    case TABLE:
                        // The K frames include the key and are used until KEY is picked up in
                        // TABLETABLE.
                        if(GetItemStatus("KEY")==ORIGIN)
                        {
                            baseStr = "TABLEANIMEK0009";
                        }        
                        else
                        {    
                            baseStr = "TABLEANIME0009";
                        }
                        break;
                    case TREE:
                        // The L frames include the ladder leaned against the tree and are used
                        // once LADDER is DISPOSED.
                        if(GetItemStatus("LADDER")==DISPOSED)
                        {
                            baseStr = "TREEANIMEL0009";
                        }
                        else
                        {
                            baseStr = "TREEANIME0009";
                        }
                        break;
                    case DRIVER:
                        // DRIVERANIME_NONE shows the raised mechanism without the screwdriver once
                        // it has been taken.
                        if(GetItemStatus("DRIVER") ==ORIGIN)
                        {
                            baseStr = "DRIVERANIME0009";
                        }
                        else
                        {
                            baseStr = "DRIVERANIME_NONE";
                        }
                        break;
                    default: break;
                }
            }

            // The hole base goes through these stages: rock present, ROCK5 revealed, and the lit
            // hole with or without the note.
            if (sceneName == "HOLE")
            {
                if (GetItemStatus("ROCK2") == ORIGIN)
                {
                    baseStr = "HOLE_ROCK";
                }else if(holeRock && GetItemStatus("ROCK5") ==ORIGIN )
                {
                    baseStr = "ROCKANIME0009";
                }
                else if (holeLight)
                {
                    if (GetItemStatus("NOTE") == PLACED1)
                    {
                        baseStr = "HOLE_LGT_NOTE";
                    }
                    else
                    {
                        baseStr = "HOLE_LGT";
                    }
                }
                // The pressed buttons are drawn on overlays 1 to 3 by button number. For example,
                // btn2 set to 6 loads HOLE_BTN6 on overlay 2.
                switch (btn1)
                {
                    case 1: ol1Str = "HOLE_BTN1"; break;
                    case 2: ol1Str = "HOLE_BTN2"; break;
                    case 3: ol1Str = "HOLE_BTN3"; break;
                    case 4: ol1Str = "HOLE_BTN4"; break;
                    case 5: ol1Str = "HOLE_BTN5"; break;
                    case 6: ol1Str = "HOLE_BTN6"; break;
                    case 7: ol1Str = "HOLE_BTN7"; break;
                    case 8: ol1Str = "HOLE_BTN8"; break;
                    default: break;
                }

                switch (btn3)
                {
                    case 1: ol3Str = "HOLE_BTN1"; break;
                    case 2: ol3Str = "HOLE_BTN2"; break;
                    case 3: ol3Str = "HOLE_BTN3"; break;
                    case 4: ol3Str = "HOLE_BTN4"; break;
                    case 5: ol3Str = "HOLE_BTN5"; break;
                    case 6: ol3Str = "HOLE_BTN6"; break;
                    case 7: ol3Str = "HOLE_BTN7"; break;
                    case 8: ol3Str = "HOLE_BTN8"; break;
                    default: break;
                }

                switch (btn2)
                {
                    case 1: ol2Str = "HOLE_BTN1"; break;
                    case 2: ol2Str = "HOLE_BTN2"; break;
                    case 3: ol2Str = "HOLE_BTN3"; break;
                    case 4: ol2Str = "HOLE_BTN4"; break;
                    case 5: ol2Str = "HOLE_BTN5"; break;
                    case 6: ol2Str = "HOLE_BTN6"; break;
                    case 7: ol2Str = "HOLE_BTN7"; break;
                    case 8: ol2Str = "HOLE_BTN8"; break;
                    default: break;
                }
            }

            if(sceneName == "DOORLOCK")
            {
                // With the lid on, each screw still in place gets an overlay. Without the lid,
                // each dial shows its letter image by value; for example, al3 at 0 loads AL3_0.
                if (lockLid)
                {
                    baseStr = "DOORLOCK_LID";
                    if (sc1) { ol2Str = "DOORLOCK_SC1"; }
                    if (sc2) { ol3Str = "DOORLOCK_SC2"; }
                    if (sc3) { ol4Str = "DOORLOCK_SC3"; }
                    if (sc4) { ol5Str = "DOORLOCK_SC4"; }
                }
                else
                {
                    ol1Str = "AL1_" +al1;
                    ol2Str = "AL2_" + al2;
                    ol3Str = "AL3_" + al3;
                    ol4Str = "AL4_" + al4;
                }
            }

            // Lever close-ups show the lamp colour on overlay 1, using the same mixing as the east
            // wall but LEVER_ image names, and the lever itself on overlay 2.
            if(sceneName == "LEVER_L")
            {
                if (lightLR)
                {
                    if (lightLG)
                    {
                        if (lightLB)
                        {
                            ol1Str = "LEVER_W";
                        }
                        else
                        {
                            ol1Str = "LEVER_Y";
                        }
                    }
                    else
                    {
                        if (lightLB)
                        {
                            ol1Str = "LEVER_M";
                        }
                        else
                        {
                            ol1Str = "LEVER_RD";
                        }
                    }
                }
                else
                {
                    if (lightLG)
                    {
                        if (lightLB)
                        {
                            ol1Str = "LEVER_CN";
                        }
                        else
                        {
                            ol1Str = "LEVER_G";
                        }
                    }
                    else
                    {
                        if (lightLB)
                        {
                            ol1Str = "LEVER_B";
                        }
                    }
                }
                ol2Str = "LEVER" + leverPosition_L;
            }

            // Same for the centre lamp and its lever.
            if (sceneName == "LEVER_C")
            {
                if (lightCR)
                {
                    if (lightCG)
                    {
                        if (lightCB)
                        {
                            ol1Str = "LEVER_W";
                        }
                        else
                        {
                            ol1Str = "LEVER_Y";
                        }
                    }
                    else
                    {
                        if (lightCB)
                        {
                            ol1Str = "LEVER_M";
                        }
                        else
                        {
                            ol1Str = "LEVER_RD";
                        }
                    }
                }
                else
                {
                    if (lightCG)
                    {
                        if (lightCB)
                        {
                            ol1Str = "LEVER_CN";
                        }
                        else
                        {
                            ol1Str = "LEVER_G";
                        }
                    }
                    else
                    {
                        if (lightCB)
                        {
                            ol1Str = "LEVER_B";
                        }
                    }
                }
                ol2Str = "LEVER" + leverPosition_C;
            }

            // Same for the right lamp and its lever.
            if (sceneName == "LEVER_R")
            {
                if (lightRR)
                {
                    if (lightRG)
                    {
                        if (lightRB)
                        {
                            ol1Str = "LEVER_W";
                        }
                        else
                        {
                            ol1Str = "LEVER_Y";
                        }
                    }
                    else
                    {
                        if (lightRB)
                        {
                            ol1Str = "LEVER_M";
                        }
                        else
                        {
                            ol1Str = "LEVER_RD";
                        }
                    }
                }
                else
                {
                    if (lightRG)
                    {
                        if (lightRB)
                        {
                            ol1Str = "LEVER_CN";
                        }
                        else
                        {
                            ol1Str = "LEVER_G";
                        }
                    }
                    else
                    {
                        if (lightRB)
                        {
                            ol1Str = "LEVER_B";
                        }
                    }
                }
                ol2Str = "LEVER" + leverPosition_R;
            }

            //パスをResourcesから指定するために文字列の前に/RoomをつけてResourcesフォルダ直下じゃないと指定できなr
            //いので、各画像を修正。画像のパスはResources/Image/Room/ で、「1W.PNG」だったのを「1N」の様に挿入
            if (baseStr != "BLANK") { baseStr = "CloseUp/" + baseStr; }
            // The same "BLANK" guard as in the wall view, with the CloseUp/ folder instead.
            if (ol1Str != "BLANK") { ol1Str = "CloseUp/" + ol1Str; }
            if (ol2Str != "BLANK") { ol2Str = "CloseUp/" + ol2Str; }
            if (ol3Str != "BLANK") { ol3Str = "CloseUp/" + ol3Str; }
            if (ol4Str != "BLANK") { ol4Str = "CloseUp/" + ol4Str; }
            if (ol5Str != "BLANK") { ol5Str = "CloseUp/" + ol5Str; }
            if (ol6Str != "BLANK") { ol6Str = "CloseUp/" + ol6Str; }
            if (ol7Str != "BLANK") { ol7Str = "CloseUp/" + ol7Str; }
            if (ol8Str != "BLANK") { ol8Str = "CloseUp/" + ol8Str; }
            if (ol9Str != "BLANK") { ol9Str = "CloseUp/" + ol9Str; }
        }

        // The opening fade runs once per Start. Other redraws only fade when a handler set
        // fadeFlag beforehand, as the 2S door does.
        if (entryFlag)
        {
            StartCoroutine(FadeIn(1f, 2f));
            entryFlag = false;
        }else
        {
            if(fadeFlag)
            {
                StartCoroutine(FadeIn(0.1f, 1f));
                fadeFlag = false;
            }
        }

        Debug.Log("BASE=" + baseStr);
        // Layers are loaded after the fade coroutine starts. StartCoroutine runs FadeIn up to its
        // first yield, so the mask is already opaque when these sprites appear.
        if (baseStr != "BLANK") { SetSceneImage(baseStr, 0); }
        if (ol1Str != "BLANK") { SetSceneImage(ol1Str, 1); }
        if (ol2Str != "BLANK") { SetSceneImage(ol2Str, 2); }
        if (ol3Str != "BLANK") { SetSceneImage(ol3Str, 3); }
        if (ol4Str != "BLANK") { SetSceneImage(ol4Str, 4); }
        if (ol5Str != "BLANK") { SetSceneImage(ol5Str, 5); }
        if (ol6Str != "BLANK") { SetSceneImage(ol6Str, 6); }
        if (ol7Str != "BLANK") { SetSceneImage(ol7Str, 7); }
        if (ol8Str != "BLANK") { SetSceneImage(ol8Str, 8); }
        if (ol9Str != "BLANK") { SetSceneImage(ol9Str, 9); }

        // The pickup sound plays on the redraw that follows GotItemProcedure, and the flag is then
        // lowered.
        if (gotItem)
        {
            getSound.Play();
            gotItem = false;
        }

        if(japanMode)
        {
            tipsButton.gameObject.SetActive(true);
        }
        else
        {
            tipsButton.gameObject.SetActive(false);
        }

        Debug.Log("stock1=" + sceneStock1);
        Debug.Log("stock2=" + sceneStock2);
        Debug.Log("stock3=" + sceneStock3);
        Debug.Log("stock4=" + sceneStock4);

        //環境音制御
        if (directionName.Substring(0, 1) == "2")
        {
            // The ambient loop plays only on floor 2. It is started only if it is not already
            // playing, so repeated redraws do not restart it.
            if (!ambientSound.isPlaying) { ambientSound.Play(); }
        }
        else
        {
            ambientSound.Stop();
        }
        // Final refresh: direction buttons for the current view, the item bar rebuilt from item
        // statuses, and release of sprites no longer referenced after the layer swap.
        ChangeDirectionButton();
        DisplayItems();
        Resources.UnloadUnusedAssets();
    }
    //==============================================================================================================
    //画面の切り替え制御
    public void CheckAction()
    {
        // Called by Update for each tap. Each branch either finishes its own work and returns, or
        // only changes sceneName or directionName and falls through to the end, where the redraw
        // shows the new view. In item view, the only action is joining the note halves.
        if(itemMode)
        {
            // When one half is on screen and the other is selected, a tap inside allPos disposes
            // both halves and gives the player NOTE, which is shown at once in item view.
            if (currentItemName == "NOTE_R" && CheckTouchPos(allPos) && hotItemName == "NOTE_L")
            {
                SetItemStatus("NOTE_R", DISPOSED, true);
                SetItemStatus("NOTE_L", DISPOSED, true);
                GotItemProcedure("NOTE", true);
                return;
            }

            if(currentItemName == "NOTE_L" && CheckTouchPos(allPos) && hotItemName == "NOTE_R")
            {
                SetItemStatus("NOTE_R", DISPOSED, true);
                SetItemStatus("NOTE_L", DISPOSED, true);
                GotItemProcedure("NOTE", true);
                return;
            }
        }
        else if (sceneName == "BLANK")
        {
            // Wall taps open close-ups only while the room is locked. Nothing is pushed onto the
            // back stack, so back returns to the wall.
            if (directionName == "1N")
            {
                if (doorLock)
                {
                    if (CheckTouchPos(tablePos))
                    {
                        sceneName = "TABLE";
                    }else if(CheckTouchPos(ladderPos))
                    {
                        sceneName = "LADDER";
                    }
                }
            }
            else if (directionName == "1E")
            {
                if (doorLock)
                {
                    if (CheckTouchPos(leverLPos))
                    {
                        sceneName = "LEVER_L";
                    }
                    else if (CheckTouchPos(leverCPos))
                    {
                        sceneName = "LEVER_C";
                    }
                    else if (CheckTouchPos(leverRPos))
                    {
                        sceneName = "LEVER_R";
                    }
                    else if (CheckTouchPos(chairE1Pos))
                    {
                        sceneName = "CHAIR_E1";
                    }
                    else if (CheckTouchPos(chairE2Pos))
                    {
                        sceneName = "CHAIR_E2";
                    }
                    else if (CheckTouchPos(chairE3Pos))
                    {
                        sceneName = "CHAIR_E3";
                    }
                    else if (CheckTouchPos(chairE4Pos))
                    {
                        sceneName = "CHAIR_E4";
                    }
                }
            }
            else if (directionName == "1W")
            {
                if (doorLock)
                {
                    if (CheckTouchPos(holePos))
                    {
                        sceneName = "HOLE";
                    }
                    else if(CheckTouchPos(chairWLPos))
                    {
                        sceneName = "CHAIR_WL";
                    }
                    else if(CheckTouchPos(chairWRPos))
                    {
                        sceneName = "CHAIR_WR";
                    }
                }
            }
            else if (directionName == "1S")
            {
                if (doorLock)
                {
                    // The lock close-up opens only while doorLock holds. The door itself then only
                    // flashes a locked picture for 0.3 seconds.
                    if (CheckTouchPos(lockPos) && doorLock)
                    {
                        sceneName = "DOORLOCK";
                    }
                    else if (CheckTouchPos(chairSLPos))
                    {
                        sceneName = "CHAIR_SL";
                    }
                    else if (CheckTouchPos(chairSCPos))
                    {
                        sceneName = "CHAIR_SC";
                    }
                    else if (CheckTouchPos(chairSRPos))
                    {
                        sceneName = "CHAIR_SR";
                    }
                    else if(CheckTouchPos(doorPos))
                    {
                        StartCoroutine(MomentAnime("Room/1S_LOCKED", 0.3f));
                        doorLockSound.Play();
                        return;
                    }
                }else
                {
                    // Once the room is unlocked, the door starts the ending sequence.
                    if(CheckTouchPos(doorPos))
                    {
                        searchSound.Play();
                        StartCoroutine(EndAnime());
                        return;
                    }
                }
            }

            // Second-floor walls are tappable whatever the lock state.
            if(directionName == "2N")
            {
                if(CheckTouchPos(tablePos))
                {
                    sceneName = "SMALLTABLE";
                }
            }
            else if (directionName == "2E")
            {
                if (CheckTouchPos(chairE1Pos))
                {
                    sceneName = "CHAIR_E1";
                }else if (CheckTouchPos(chairE2Pos))
                {
                    sceneName = "CHAIR_E2_2";
                }else if (CheckTouchPos(chairE3Pos))
                {
                    sceneName = "CHAIR_E3";
                }else if (CheckTouchPos(chairE4Pos))
                {
                    sceneName = "CHAIR_E4_2";
                }
            }
            else if (directionName == "2W")
            {
                if (CheckTouchPos(chair2Pos))
                {
                    sceneName = "CHAIR2";
                }
            }
            else if (directionName == "2S")
            {
                if(CheckTouchPos(doorPos))
                {
                    // Goes down to the TABLE close-up on the north wall with a short fade and
                    // without pushing the stack, so back leads to the 1N wall.
                    fadeFlag = true;
                    directionName = "1N";
                    sceneName = "TABLE";
                }
                else if (CheckTouchPos(chair2Pos))
                {
                    sceneName = "CHAIR2";
                }
            }
        }
        else
        {
            if (sceneName == "DOORLOCK")
            {
                // The screws only react with DRIVER selected and only while the screw is still in
                // place. Each removal redraws and saves, and the removal of the last of the four
                // starts LidAnime.
                if (lockLid)
                {
                    if (hotItemName == "DRIVER")
                    {
                        if (CheckTouchPos(sc1Pos) && sc1)
                        {
                            sc1 = false;
                            screwSound.Play();
                            SetScene();
                            SaveData();
                            if (!sc1 && !sc2 && !sc3 && !sc4)
                            {
                                StartCoroutine(LidAnime());
                            }
                            return;
                        }
                        else if (CheckTouchPos(sc2Pos) && sc2)
                        {
                            sc2 = false;
                            screwSound.Play();
                            SetScene();
                            SaveData();
                            if (!sc1 && !sc2 && !sc3 && !sc4)
                            {
                                StartCoroutine(LidAnime());
                            }
                            return;
                        }
                        else if (CheckTouchPos(sc3Pos) && sc3)
                        {
                            sc3 = false;
                            screwSound.Play();
                            SetScene();
                            SaveData();
                            if (!sc1 && !sc2 && !sc3 && !sc4)
                            {
                                StartCoroutine(LidAnime());
                            }
                            return;
                        }
                        else if (CheckTouchPos(sc4Pos) && sc4)
                        {
                            sc4 = false;
                            screwSound.Play();
                            SetScene();
                            SaveData();
                            if (!sc1 && !sc2 && !sc3 && !sc4)
                            {
                                StartCoroutine(LidAnime());
                            }
                            return;
                        }
                    }
                }
                else
                {
                    // Each dial tap advances the letter and wraps 25 to 0. Reaching 19, 4, 0, 17
                    // with holeLight on starts DoorOpenAnime; the same values without the light do
                    // nothing special.
                    if (CheckTouchPos(al1Pos))
                    {
                        // Once the combination is set with the light on, further taps return here,
                        // so the door animation is not started twice.
                        if(al1 == 19 && al2 == 4 && al3 ==0 && al4 == 17 && holeLight)
                        {
                            return;     //動かないようにストッパー
                        }
                        else
                        {
                            al1++;
                            if (al1 >= 26) { al1 = 0; }
                        }

                        clickSound.Play();
                        SetScene();
                        if (al1 == 19 && al2 == 4 && al3 == 0 && al4 == 17 && holeLight)
                        {
                            StartCoroutine(DoorOpenAnime());
                        }
                        return;
                    }
                    else if (CheckTouchPos(al2Pos))
                    {
                        if (al1 == 19 && al2 == 4 && al3 == 0 && al4 == 17 && holeLight)
                        {
                            return;     //動かないようにストッパー
                        }
                        else
                        {
                            al2++;
                            if (al2 >= 26) { al2 = 0; }
                        }

                        clickSound.Play();
                        SetScene();
                        if (al1 == 19 && al2 == 4 && al3 == 0 && al4 == 17 && holeLight)
                        {
                            StartCoroutine(DoorOpenAnime());
                        }
                        return;
                    }
                    else if (CheckTouchPos(al3Pos))
                    {
                        if (al1 == 19 && al2 == 4 && al3 == 0 && al4 == 17 && holeLight)
                        {
                            return;     //動かないようにストッパー
                        }
                        else
                        {
                            al3++; if (al3 >= 26) { al3 = 0; }
                        }

                        clickSound.Play();
                        SetScene();
                        if (al1 == 19 && al2 == 4 && al3 == 0 && al4 == 17 && holeLight)
                        {
                            StartCoroutine(DoorOpenAnime());
                        }
                        return;
                    }
                    else if (CheckTouchPos(al4Pos))
                    {
                        if (al1 == 19 && al2 == 4 && al3 == 0 && al4 == 17 && holeLight)
                        {
                            return;     //動かないようにストッパー
                        }
                        else
                        {
                            al4++;
                            if (al4 >= 26) { al4 = 0; }
                        }

                        clickSound.Play();
                        SetScene();
                        if (al1 == 19 && al2 == 4 && al3 == 0 && al4 == 17 && holeLight)
                        {
                            StartCoroutine(DoorOpenAnime());
                        }
                        return;
                    }
                }
            }
            if (sceneName == "CHAIR_SC")
            {
                // Pickups go through GotItemProcedure, which marks the item owned and opens it in
                // item view with the pickup sound.
                if (CheckTouchPos(rock3Pos) && GetItemStatus("ROCK3") == ORIGIN)
                {
                    GotItemProcedure("ROCK3", true);
                    return;
                }
            }
            if (sceneName == "SMALLTABLE")
            {
                if(CheckTouchPos(tableCenterPos) && GetItemStatus("NOTE_L")==ORIGIN)
                {
                    GotItemProcedure("NOTE_L", true);
                    return;
                }
            }

            if (sceneName == "CHAIR_E2")
            {
                // Any tap inside allPos picks up the right half of the note while it is still on
                // the chair.
                if(CheckTouchPos(allPos) && GetItemStatus("NOTE_R")==ORIGIN)
                {
                    GotItemProcedure("NOTE_R", true);
                    return;
                }
            }

            if(sceneName == "LADDERUP")
            {
                if (CheckTouchPos(rock4Pos) && GetItemStatus("ROCK4") == ORIGIN)
                {
                    GotItemProcedure("ROCK4", true);
                    return;
                }
            }

            if(sceneName == "LADDER")
            {
                // The ladder close-up leads to its upper view, where ROCK4 lies.
                if(CheckTouchPos(ladderUpPos))
                {
                    sceneName = "LADDERUP";
                }
            }

            if (sceneName == "TABLECHAIR")
            {
                if(CheckTouchPos(centerPos) && GetItemStatus("DRIVER")==ORIGIN)
                { 
                    GotItemProcedure("DRIVER", true);
                    return;
                }
            }

            if(sceneName == "TABLECHAIR_BOOK")
            {
                // Toggles the book page open or closed on a centre tap; SetScene draws it from
                // sceneLook.
                if(CheckTouchPos(centerPos))
                {
                    if(sceneLook)
                    {
                        sceneLook = false;
                        paperSound.Play();
                        SetScene();
                        return;
                    }
                    else
                    {
                        sceneLook = true;
                        paperSound.Play();
                        SetScene();
                        return;
                    }
                }
            }

            if(sceneName == "DOORSMALL")
            {
                // The small door opens only with KEY selected and a tap on the keyhole. Any other
                // tap flashes the locked picture.
                if(hotItemName == "KEY")
                {
                    if(CheckTouchPos(keyHolePos))
                    {
                        StartCoroutine(SmallDoorAnime());
                        return;
                    }
                }else
                {
                    if(CheckTouchPos(allPos))
                    {
                        StartCoroutine(MomentAnime("CloseUp/DOORSMALL_LOCKED", 0.3f));
                        doorLockSound.Play();
                        return;
                    }
                }
            }

            if(sceneName == "TABLETREEUP")
            {
                if(CheckTouchPos(smallRoomPos))
                {
                    // Once open, the small room door leads to floor 2 at 2N with the stack
                    // cleared. Before that, it pushes this view and shows the door close-up.
                    if(smallRoomOpen)
                    {
                        ClearStockScene();
                        directionName = "2N";
                        sceneName = "BLANK";
                        SaveData();
                    }else
                    {
                        StockScene();
                        sceneName = "DOORSMALL";
                    }
                }
            }

            if(sceneName == "TABLETREE")
            {
                // Before the ladder is set, a tap with LADDER selected leans it against the tree
                // by marking it DISPOSED. After that, the ladder leads up to TABLETREEUP.
                if(GetItemStatus("LADDER")==DISPOSED)
                {
                    if(CheckTouchPos(smallLadderUpPos))
                    {
                        sceneName = "TABLETREEUP";
                    }
                }else
                {
                    if(CheckTouchPos(allPos) && hotItemName == "LADDER")
                    {
                        SetItemStatus("LADDER", DISPOSED, true);
                        dropSound.Play();
                        SetScene();
                        SaveData();
                        return;
                    }
                }
            }

            if(sceneName == "TABLETABLE")
            {
                // The key can be taken only while it is still on the table.
                if(CheckTouchPos(tableKeyPos) && GetItemStatus("KEY")==ORIGIN)
                {
                    GotItemProcedure("KEY", true);
                    return;
                }
            }

            if (sceneName == "TABLE")
            {
                // Table puzzle. With nothing raised, slot taps place, swap or take rocks through
                // PutRock, and CheckRock then compares the arrangement with the known patterns.
                // Slot 4 first yields ROCK1 if it is still untouched.
                switch(nowTable)
                {
                    case NOTHING:
                        if (CheckTouchPos(table1Pos))
                        {
                            if(PutRock(PLACED1))
                            {
                                CheckRock();
                                return;
                            }
                        }else if (CheckTouchPos(table2Pos))
                        {
                            if(PutRock(PLACED2))
                            {
                                CheckRock();
                                return;
                            }
                        }else if(CheckTouchPos(table3Pos))
                        {
                            if(PutRock(PLACED3))
                            {
                                CheckRock();
                                return;
                            }
                        }else if(CheckTouchPos(table4Pos))
                        {
                            if(GetItemStatus("ROCK1")==ORIGIN)
                            {
                                GotItemProcedure("ROCK1", true);
                                return;
                            }else
                            {
                                if(PutRock(PLACED4))
                                {
                                    CheckRock();
                                    return;
                                }
                            }
                        }
                        break;
                    case LADDER:
                        // With the ladder raised, the centre gives the ladder and resets the table
                        // to NOTHING.
                        if (CheckTouchPos(tableCenterPos) && GetItemStatus("LADDER") == ORIGIN)
                        {
                            nowTable = NOTHING;
                            GotItemProcedure("LADDER", true);
                            return;
                        }
                        // A slot tap lowers the ladder and returns ROCK1 to ROCK4 to the hand,
                        // unless the ladder is already owned, in which case TakeRock returns every
                        // placed rock.
                        if (CheckTouchPos(table1Pos) || CheckTouchPos(table2Pos) || CheckTouchPos(table3Pos) || CheckTouchPos(table4Pos))
                        {
                            if (GetItemStatus("LADDER") != OWNED)
                            {
                                StartCoroutine(LadderAnime(false));
                                searchSound.Play();
                            }else
                            {
                                TakeRock();
                            }
                            return;
                        }
                        break;
                    case BOOK:
                        // For the other mechanisms, the centre pushes TABLE onto the back stack
                        // and opens their close-up, while a slot tap plays the animation
                        // backwards.
                        if (CheckTouchPos(tableCenterPos))
                        {
                            StockScene();
                            sceneName = "TABLECHAIR_BOOK";
                        }
                        else if (CheckTouchPos(table1Pos) || CheckTouchPos(table2Pos) || CheckTouchPos(table3Pos) || CheckTouchPos(table4Pos))
                        {
                            StartCoroutine(BookAnime(false));
                            searchSound.Play();
                            return;
                        }
                        break;
                    case TABLE:
                        if (CheckTouchPos(tableCenterPos))
                        {
                            StockScene();
                            sceneName = "TABLETABLE";
                        }
                        else if (CheckTouchPos(table1Pos) || CheckTouchPos(table2Pos) || CheckTouchPos(table3Pos) || CheckTouchPos(table4Pos))
                        {
                            StartCoroutine(TableAnime(false));
                            searchSound.Play();
                            return;
                        }
                        break;
                    case TREE:
                        // Slot 3 is not among the taps that lower the tree.
                        if (CheckTouchPos(tableCenterPos))
                        {
                            StockScene();
                            sceneName = "TABLETREE";
                        }
                        else if (CheckTouchPos(table1Pos) || CheckTouchPos(table2Pos) || CheckTouchPos(table4Pos))
                        {
                            StartCoroutine(TreeAnime(false));
                            searchSound.Play();
                            return;
                        }
                        break;
                    case DRIVER:
                        if (CheckTouchPos(tableCenterPos))
                        {
                            StockScene();
                            sceneName = "TABLECHAIR";
                        }
                        else if (CheckTouchPos(table1Pos) || CheckTouchPos(table2Pos) || CheckTouchPos(table3Pos) || CheckTouchPos(table4Pos))
                        {
                            StartCoroutine(DriverAnime(false));
                            searchSound.Play();
                            return;
                        }
                        break;
                    default: break;
                }
            }

            if (sceneName == "HOLE")
            {
                // Once RockAnime has moved the rock, a centre tap takes ROCK5.
                if(holeRock && GetItemStatus("ROCK5") == ORIGIN && CheckTouchPos(centerPos))
                {
                    GotItemProcedure("ROCK5", true);
                    return;
                }
                // With the hole lit, a centre tap with NOTE selected lays the note in the hole,
                // and a later centre tap with the note in place opens HOLEUP without pushing the
                // stack.
                if (holeLight)
                {
                    if (CheckTouchPos(centerPos))
                    {
                        if (hotItemName == "NOTE")
                        {
                            SetItemStatus("NOTE", PLACED1, true);
                            searchSound.Play();
                            SetScene();
                            return;
                        }
                        else
                        {
                            if (GetItemStatus("NOTE") == PLACED1)
                            {
                                sceneName = "HOLEUP";
                                searchSound.Play();
                                SetScene();
                                return;
                            }
                        }
                    }
                }
                else
                {
                    // The buttons record three different presses in order. A press fills btn1,
                    // then btn2 if it differs from btn1, then btn3 if it differs from both, which
                    // starts CheckBtn. Pressing an already recorded button only clicks and
                    // redraws.
                    if (CheckTouchPos(btn1Pos))
                    {
                        if (btn1 == 0)
                        {
                            btn1 = 1;
                        }else if(btn2 == 0 && btn1 != 1)
                        {
                            btn2 = 1;
                        }else if(btn3==0 && btn1 != 1 && btn2 != 1)
                        {
                            btn3 = 1;
                            StartCoroutine(CheckBtn());
                        }
                        clickSound.Play();
                        SetScene();
                        return;
                    }
                    else if (CheckTouchPos(btn2Pos))
                    {
                        if(btn1 == 0)
                        {
                            btn1 = 2;
                        }else if (btn2 == 0 && btn1 != 2)
                        {
                            btn2 = 2;
                        }else if(btn3 == 0 && btn1 != 2 && btn2 != 2)
                        {
                            btn3 = 2;
                            StartCoroutine(CheckBtn());
                        }
                        clickSound.Play();
                        SetScene();
                        return;
                    }
                    else if (CheckTouchPos(btn3Pos))
                    {
                        if (btn1 == 0)
                        {
                            btn1 = 3;
                        }
                        else if (btn2 == 0 && btn1 != 3)
                        {
                            btn2 = 3;
                        }
                        else if (btn3 == 0 && btn1 != 3 && btn2 != 3)
                        {
                            btn3 = 3;
                            StartCoroutine(CheckBtn());
                        }
                        clickSound.Play();
                        SetScene();
                        return;
                    }
                    else if (CheckTouchPos(btn4Pos))
                    {
                        if (btn1 == 0)
                        {
                            btn1 = 4;
                        }
                        else if (btn2 == 0 && btn1 != 4)
                        {
                            btn2 = 4;
                        }
                        else if (btn3 == 0 && btn1 != 4 && btn2 != 4)
                        {
                            btn3 = 4;
                            StartCoroutine(CheckBtn());
                        }
                        clickSound.Play();
                        SetScene();
                        return;
                    }
                    else if (CheckTouchPos(btn5Pos))
                    {
                        if (btn1 == 0)
                        {
                            btn1 = 5;
                        }
                        else if (btn2 == 0 && btn1 != 5)
                        {
                            btn2 = 5;
                        }
                        else if (btn3 == 0 && btn1 != 5 && btn2 != 5)
                        {
                            btn3 = 5;
                            StartCoroutine(CheckBtn());
                        }
                        clickSound.Play();
                        SetScene();
                        return;
                    }
                    else if (CheckTouchPos(btn6Pos))
                    {
                        if (btn1 == 0)
                        {
                            btn1 = 6;
                        }
                        else if (btn2 == 0 && btn1 != 6)
                        {
                            btn2 = 6;
                        }
                        else if (btn3 == 0 && btn1 != 6 && btn2 != 6)
                        {
                            btn3 = 6;
                            StartCoroutine(CheckBtn());
                        }
                        clickSound.Play();
                        SetScene();
                        return;
                    }
                    else if (CheckTouchPos(btn7Pos))
                    {
                        if (btn1 == 0)
                        {
                            btn1 = 7;
                        }
                        else if (btn2 == 0 && btn1 != 7)
                        {
                            btn2 = 7;
                        }
                        else if (btn3 == 0 && btn1 != 7 && btn2 != 7)
                        {
                            btn3 = 7;
                            StartCoroutine(CheckBtn());
                        }
                        clickSound.Play();
                        SetScene();
                        return;
                    }
                    else if (CheckTouchPos(btn8Pos))
                    {
                        if (btn1 == 0)
                        {
                            btn1 = 8;
                        }
                        else if (btn2 == 0 && btn1 != 8)
                        {
                            btn2 = 8;
                        }
                        else if (btn3 == 0 && btn1 != 8 && btn2 != 8)
                        {
                            btn3 = 8;
                            StartCoroutine(CheckBtn());
                        }
                        clickSound.Play();
                        SetScene();
                        return;
                    }
                    else if(CheckTouchPos(centerPos) && GetItemStatus("ROCK2") == ORIGIN)
                    {
                        GotItemProcedure("ROCK2", true);
                        return;
                    }
                }
            }

            if (sceneName == "LEVER_L")
            {
                // Each tap steps the lever through 0 to 7 and wraps to 0, then redraws the lamps
                // and saves the positions.
                if (CheckTouchPos(leverPos))
                {
                    leverPosition_L++;
                    if (leverPosition_L >= 8) { leverPosition_L = 0; }
                    shelfOpenSound.Play();
                    SetScene();
                    SaveData();
                    return;
                }
            }
            if (sceneName == "LEVER_C")
            {
                if (CheckTouchPos(leverPos))
                {
                    leverPosition_C++;
                    if (leverPosition_C >= 8) { leverPosition_C = 0; }
                    shelfOpenSound.Play();
                    SetScene();
                    SaveData();
                    return;
                }
            }
            if (sceneName == "LEVER_R")
            {
                if (CheckTouchPos(leverPos))
                {
                    leverPosition_R++;
                    if (leverPosition_R >= 8) { leverPosition_R = 0; }
                    shelfOpenSound.Play();
                    SetScene();
                    SaveData();
                    return;
                }
            }
        }
        // Fall-through for every tap not handled above: a tap inside allPos gets the search sound,
        // and the redraw shows any view change made above.
        if(CheckTouchPos(allPos)){ searchSound.Play(); }
        SetScene();
    }
    //==============================================================================================================
    
    bool TakeRock()
    {
        // Returns every rock lying in a table slot to the hand and resets the table to NOTHING,
        // then redraws and saves. The result tells whether any rock moved. Each SetItemStatus here
        // also clears the selection.
        bool returnValue = false;
        int rock1 = GetItemStatus("ROCK1");
        int rock2 = GetItemStatus("ROCK2");
        int rock3 = GetItemStatus("ROCK3");
        int rock4 = GetItemStatus("ROCK4");
        int rock5 = GetItemStatus("ROCK5");
        if (rock1 == PLACED1 || rock1 == PLACED2 || rock1 == PLACED3 || rock1 == PLACED4)
        {
            SetItemStatus("ROCK1", OWNED, true);
            returnValue = true;
        }

        if (rock2 == PLACED1 || rock2 == PLACED2 || rock2 == PLACED3 || rock2 == PLACED4)
        {
            SetItemStatus("ROCK2", OWNED, true);
            returnValue = true;
        }

        if (rock3 == PLACED1 || rock3 == PLACED2 || rock3 == PLACED3 || rock3 == PLACED4)
        {
            SetItemStatus("ROCK3", OWNED, true);
            returnValue = true;
        }

        if (rock4 == PLACED1 || rock4 == PLACED2 || rock4 == PLACED3 || rock4 == PLACED4)
        {
            SetItemStatus("ROCK4", OWNED, true);
            returnValue = true;
        }

        if(rock5 == PLACED1 || rock5 == PLACED2 || rock5 == PLACED3 || rock5 == PLACED4)
        {
            SetItemStatus("ROCK5", OWNED, true);
            returnValue = true;
        }
        nowTable = NOTHING;
        SetScene();
        SaveData();
        return returnValue;
    }

    /*==================================================================================*/
    IEnumerator CheckBtn()
    {
        // Runs after the third hole button. Taps are blocked for one second so the pressed buttons
        // stay visible.
        disabledUI = true;
        Debug.Log("CHK");
        yield return new WaitForSeconds(1f);
        // The rock puzzle is checked first, while the small room is open and the rock has not
        // moved. btn1 and btn2 must each be 1, 3 or 8 and the three must sum to 12; with three
        // different presses this means the set 1, 3, 8 in any order, for example 8, 1, 3.
        if(!holeRock && smallRoomOpen) 
        {
            if(btn1 == 8 || btn1 == 1 || btn1 == 3)//8 or 1 or 3
            {
                if(btn2 == 8 || btn2 == 1 || btn2 == 3)//8 or 1 or 3
                {
                    if(btn1 + btn2 + btn3 == 12)
                    {
                        StartCoroutine(RockAnime());
                    }
                }
            }
        }
        else if(!lockLid)
        {
            // The light puzzle applies once the lid is off. btn1 and btn2 must each be 2, 4 or 5
            // and the sum must be 11, which means the set 2, 4, 5 in any order, for example 5, 2,
            // 4.
            if(btn1 == 2 || btn1 == 4 || btn1 == 5)//2 or 4 or 5
            {
                if(btn2 == 2 || btn2 == 4 || btn2 == 5)//2 or 4 or 5
                {
                    if(btn1 + btn2 + btn3 == 11)
                    {
                        shortSound.Play();
                        holeLight = true;
                        // Moves the fourth dial off 17. Otherwise dials already reading 19, 4, 0,
                        // 17 would hit the stopper on every tap, and DoorOpenAnime, which only
                        // starts after a tap, could never begin.
                        if(al4 == 17) { al4 = 16; }
                        SaveData();
                    }
                }
            }
        }
        
        // Whatever the result, the sequence is cleared and the buttons are redrawn unpressed.
        disabledUI = false;
        btn1 = btn2 = btn3 = 0;
        clickSound.Play();
        SetScene();
    }

    bool PutRock(int tableNum)
    {
        // Acts only if the slot already holds a rock or a rock is selected; otherwise it returns
        // false and nothing changes.
        bool completeFlag = false;
        if (GetItemStatus("ROCK1") == tableNum ||
            GetItemStatus("ROCK2") == tableNum ||
            GetItemStatus("ROCK3") == tableNum ||
            GetItemStatus("ROCK4") == tableNum ||
            GetItemStatus("ROCK5") == tableNum ||
            hotItemName == "ROCK1" ||
            hotItemName == "ROCK2" ||
            hotItemName == "ROCK3" ||
            hotItemName == "ROCK4" ||
            hotItemName == "ROCK5"
            )
        {
            // The rock already in the slot goes back to the hand without clearing the selection,
            // so the selected rock is still known below. For example, with ROCK2 on PLACED3 and
            // ROCK4 selected, a tap on slot 3 leaves ROCK2 owned and ROCK4 on PLACED3.
            if (GetItemStatus("ROCK1") == tableNum)
            {
                SetItemStatus("ROCK1", OWNED, false);
            }
            else if (GetItemStatus("ROCK2") == tableNum)
            {
                SetItemStatus("ROCK2", OWNED, false);
            }
            else if (GetItemStatus("ROCK3") == tableNum)
            {
                SetItemStatus("ROCK3", OWNED, false);
            }
            else if (GetItemStatus("ROCK4") == tableNum)
            {
                SetItemStatus("ROCK4", OWNED, false);
            }
            else if (GetItemStatus("ROCK5") == tableNum)
            {
                SetItemStatus("ROCK5", OWNED, false);
            }

            // Placing the selected rock clears the selection. With no rock selected, the tap only
            // picks up the rock that was in the slot.
            if (hotItemName == "ROCK1")
            {
                SetItemStatus("ROCK1", tableNum, true);
            }
            else if (hotItemName == "ROCK2")
            {
                SetItemStatus("ROCK2", tableNum, true);
            }
            else if (hotItemName == "ROCK3")
            {
                SetItemStatus("ROCK3", tableNum, true);
            }
            else if (hotItemName == "ROCK4")
            {
                SetItemStatus("ROCK4", tableNum, true);
            }
            else if (hotItemName == "ROCK5")
            {
                SetItemStatus("ROCK5", tableNum, true);
            }
            // Every change, whether a pick-up, a placement or a swap, is redrawn and saved before
            // the result is returned.
            dropSound.Play();
            SetScene();
            SaveData();
            completeFlag = true;
        }
        return completeFlag;
    }

    void CheckRock()
    {
        // Compares the rock slots with five patterns, each of which starts its mechanism
        // animation. The ladder and driver patterns only count while that item is untouched. Any
        // other arrangement sets nowTable to NOTHING.
        int rock1 = GetItemStatus("ROCK1");
        int rock2 = GetItemStatus("ROCK2");
        int rock3 = GetItemStatus("ROCK3");
        int rock4 = GetItemStatus("ROCK4");
        int rock5 = GetItemStatus("ROCK5");
        if (rock1 == PLACED2 && rock2 == PLACED3 && rock3 == PLACED4 && rock4 == PLACED1 && GetItemStatus("LADDER")==ORIGIN)
        {
            // Ladder pattern: ROCK1 in slot 2, ROCK2 in slot 3, ROCK3 in slot 4, ROCK4 in slot 1.
            StartCoroutine(LadderAnime(true));
        }else if(rock1 == PLACED3 && rock2 == PLACED1 && rock3 == PLACED2 && rock4 == PLACED4)
        {
            // Book pattern: ROCK1 in slot 3, ROCK2 in slot 1, ROCK3 in slot 2, ROCK4 in slot 4.
            StartCoroutine(BookAnime(true));
        }else if(rock1 == PLACED1 && rock2 == PLACED4 && rock3 == PLACED2 && rock4 == PLACED3)
        {
            // Table pattern: ROCK1 in slot 1, ROCK2 in slot 4, ROCK3 in slot 2, ROCK4 in slot 3.
            StartCoroutine(TableAnime(true));
        }
        else if(rock1 == PLACED4 && rock2 == PLACED3 && rock3 == PLACED2 && rock4 == PLACED1)
        {
            // Tree pattern: ROCK1 in slot 4, ROCK2 in slot 3, ROCK3 in slot 2, ROCK4 in slot 1.
            StartCoroutine(TreeAnime(true));
        }
        else if(rock1 == PLACED3 && rock2 == PLACED2 && rock3 == PLACED1 && rock5 == PLACED4 && GetItemStatus("DRIVER") == ORIGIN)
        {
            // Driver pattern: ROCK1 in slot 3, ROCK2 in slot 2, ROCK3 in slot 1 and ROCK5 in slot
            // 4, and only while the screwdriver is still untouched.
            StartCoroutine(DriverAnime(true));
        }else
        {
            nowTable = NOTHING;
        }
        
    }
    /*==================================================================================*/
    IEnumerator RockAnime()
    {
        // After a 0.5 second pause, ten frames play on layer 9 at 0.1 second steps and the last
        // frame is copied to the base. holeRock is then set, which SetScene turns into the
        // ROCKANIME0009 base, and the state is saved.
        disabledUI = true;
        yield return new WaitForSeconds(0.5f);
        rockWallSound.Play();
        SetSceneImage("CloseUp/ROCKANIME0000", 9);
        yield return new WaitForSeconds(0.1f);
        SetSceneImage("CloseUp/ROCKANIME0001", 9);
        yield return new WaitForSeconds(0.1f);
        SetSceneImage("CloseUp/ROCKANIME0002", 9);
        yield return new WaitForSeconds(0.1f);
        SetSceneImage("CloseUp/ROCKANIME0003", 9);
        yield return new WaitForSeconds(0.1f);
        SetSceneImage("CloseUp/ROCKANIME0004", 9);
        yield return new WaitForSeconds(0.1f);
        SetSceneImage("CloseUp/ROCKANIME0005", 9);
        yield return new WaitForSeconds(0.1f);
        SetSceneImage("CloseUp/ROCKANIME0006", 9);
        yield return new WaitForSeconds(0.1f);
        SetSceneImage("CloseUp/ROCKANIME0007", 9);
        yield return new WaitForSeconds(0.1f);
        SetSceneImage("CloseUp/ROCKANIME0008", 9);
        yield return new WaitForSeconds(0.1f);
        SetSceneImage("CloseUp/ROCKANIME00009", 9);
        SetSceneImage("CloseUp/ROCKANIME0009", 0);
        disabledUI = false;
        holeRock = true;
        SetScene();
        SaveData();
    }

    IEnumerator LadderAnime(bool change)
    {
        // With change true, the rise plays forward and ends with nowTable at LADDER. With change
        // false, it plays backwards, restores the plain TABLE base and returns ROCK1 to ROCK4 to
        // the hand. The final SetScene clears layer 9.
        disabledUI = true;
        yield return new WaitForSeconds(0.5f);
        rockWallSound.Play();
        if(change)
        {
            SetSceneImage("CloseUp/LADDERANIME0000", 9);
            yield return new WaitForSeconds(0.1f);
            SetSceneImage("CloseUp/LADDERANIME0001", 9);
            yield return new WaitForSeconds(0.1f);
            SetSceneImage("CloseUp/LADDERANIME0002", 9);
            yield return new WaitForSeconds(0.1f);
            SetSceneImage("CloseUp/LADDERANIME0003", 9);
            yield return new WaitForSeconds(0.1f);
            SetSceneImage("CloseUp/LADDERANIME0004", 9);
            yield return new WaitForSeconds(0.1f);
            SetSceneImage("CloseUp/LADDERANIME0005", 9);
            yield return new WaitForSeconds(0.1f);
            SetSceneImage("CloseUp/LADDERANIME0006", 9);
            yield return new WaitForSeconds(0.1f);
            SetSceneImage("CloseUp/LADDERANIME0007", 9);
            yield return new WaitForSeconds(0.1f);
            SetSceneImage("CloseUp/LADDERANIME0008", 9);
            yield return new WaitForSeconds(0.1f);
            SetSceneImage("CloseUp/LADDERANIME0009", 9);
            SetSceneImage("CloseUp/LADDERANIME0009", 0);
        }else
        {
            SetSceneImage("CloseUp/LADDERANIME0009", 9);
            yield return new WaitForSeconds(0.1f);
            SetSceneImage("CloseUp/LADDERANIME0008", 9);
            yield return new WaitForSeconds(0.1f);
            SetSceneImage("CloseUp/LADDERANIME0007", 9);
            yield return new WaitForSeconds(0.1f);
            SetSceneImage("CloseUp/LADDERANIME0006", 9);
            yield return new WaitForSeconds(0.1f);
            SetSceneImage("CloseUp/LADDERANIME0005", 9);
            yield return new WaitForSeconds(0.1f);
            SetSceneImage("CloseUp/LADDERANIME0004", 9);
            yield return new WaitForSeconds(0.1f);
            SetSceneImage("CloseUp/LADDERANIME0003", 9);
            yield return new WaitForSeconds(0.1f);
            SetSceneImage("CloseUp/LADDERANIME0002", 9);
            yield return new WaitForSeconds(0.1f);
            SetSceneImage("CloseUp/LADDERANIME0001", 9);
            yield return new WaitForSeconds(0.1f);
            SetSceneImage("CloseUp/LADDERANIME0000", 9);
            SetSceneImage("CloseUp/TABLE", 0);
        }
        disabledUI = false;
        if(change) 
        {
            nowTable = LADDER;
            // Records that the ladder has been seen; goTips uses this flag to choose hints.
            if (!ladderFlag)
            {
                ladderFlag = true;
            }
        }
        else
        {
            nowTable = NOTHING;
            dropSound.Play();
            // Each call redraws and saves, so lowering the ladder performs four separate redraws
            // and saves.
            SetItemStatus("ROCK1", OWNED, true);
            SetItemStatus("ROCK2", OWNED, true);
            SetItemStatus("ROCK3", OWNED, true);
            SetItemStatus("ROCK4", OWNED, true);
        }
        SetScene();
        SaveData();
    }

    IEnumerator BookAnime(bool change)
    {
        // Same structure as LadderAnime for the book. On the way down it also returns ROCK1 to
        // ROCK4.
        disabledUI = true;
        yield return new WaitForSeconds(0.5f);
        rockWallSound.Play();
        if (change)
        {
            SetSceneImage("CloseUp/BOOKANIME0000", 9);
            yield return new WaitForSeconds(0.1f);
            SetSceneImage("CloseUp/BOOKANIME0001", 9);
            yield return new WaitForSeconds(0.1f);
            SetSceneImage("CloseUp/BOOKANIME0002", 9);
            yield return new WaitForSeconds(0.1f);
            SetSceneImage("CloseUp/BOOKANIME0003", 9);
            yield return new WaitForSeconds(0.1f);
            SetSceneImage("CloseUp/BOOKANIME0004", 9);
            yield return new WaitForSeconds(0.1f);
            SetSceneImage("CloseUp/BOOKANIME0005", 9);
            yield return new WaitForSeconds(0.1f);
            SetSceneImage("CloseUp/BOOKANIME0006", 9);
            yield return new WaitForSeconds(0.1f);
            SetSceneImage("CloseUp/BOOKANIME0007", 9);
            yield return new WaitForSeconds(0.1f);
            SetSceneImage("CloseUp/BOOKANIME0008", 9);
            yield return new WaitForSeconds(0.1f);
            SetSceneImage("CloseUp/BOOKANIME0009", 9);
            SetSceneImage("CloseUp/BOOKANIME0009", 0);
        }
        else
        {
            SetSceneImage("CloseUp/BOOKANIME0009", 9);
            yield return new WaitForSeconds(0.1f);
            SetSceneImage("CloseUp/BOOKANIME0008", 9);
            yield return new WaitForSeconds(0.1f);
            SetSceneImage("CloseUp/BOOKANIME0007", 9);
            yield return new WaitForSeconds(0.1f);
            SetSceneImage("CloseUp/BOOKANIME0006", 9);
            yield return new WaitForSeconds(0.1f);
            SetSceneImage("CloseUp/BOOKANIME0005", 9);
            yield return new WaitForSeconds(0.1f);
            SetSceneImage("CloseUp/BOOKANIME0004", 9);
            yield return new WaitForSeconds(0.1f);
            SetSceneImage("CloseUp/BOOKANIME0003", 9);
            yield return new WaitForSeconds(0.1f);
            SetSceneImage("CloseUp/BOOKANIME0002", 9);
            yield return new WaitForSeconds(0.1f);
            SetSceneImage("CloseUp/BOOKANIME0001", 9);
            yield return new WaitForSeconds(0.1f);
            SetSceneImage("CloseUp/BOOKANIME0000", 9);
            SetSceneImage("CloseUp/TABLE", 0);
        }
        disabledUI = false;
        if (change)
        {
            nowTable = BOOK;
            // Recorded for goTips, which offers the first hint until the book has been raised.
            if (!bookFlag)
            {
                bookFlag = true;
            }
        }
        else
        {
            nowTable = NOTHING;
            dropSound.Play();
            SetItemStatus("ROCK1", OWNED, true);
            SetItemStatus("ROCK2", OWNED, true);
            SetItemStatus("ROCK3", OWNED, true);
            SetItemStatus("ROCK4", OWNED, true);
        }
        SetScene();
        SaveData();
    }

    IEnumerator DriverAnime(bool change)
    {
        // Same structure for the screwdriver mechanism. Lowering uses the N frames once the
        // screwdriver has been taken and returns ROCK5 instead of ROCK4, matching the rocks in its
        // pattern.
        disabledUI = true;
        yield return new WaitForSeconds(0.5f);
        rockWallSound.Play();
        if (change)
        {
            SetSceneImage("CloseUp/DRIVERANIME0000", 9);
            yield return new WaitForSeconds(0.1f);
            SetSceneImage("CloseUp/DRIVERANIME0001", 9);
            yield return new WaitForSeconds(0.1f);
            SetSceneImage("CloseUp/DRIVERANIME0002", 9);
            yield return new WaitForSeconds(0.1f);
            SetSceneImage("CloseUp/DRIVERANIME0003", 9);
            yield return new WaitForSeconds(0.1f);
            SetSceneImage("CloseUp/DRIVERANIME0004", 9);
            yield return new WaitForSeconds(0.1f);
            SetSceneImage("CloseUp/DRIVERANIME0005", 9);
            yield return new WaitForSeconds(0.1f);
            SetSceneImage("CloseUp/DRIVERANIME0006", 9);
            yield return new WaitForSeconds(0.1f);
            SetSceneImage("CloseUp/DRIVERANIME0007", 9);
            yield return new WaitForSeconds(0.1f);
            SetSceneImage("CloseUp/DRIVERANIME0008", 9);
            yield return new WaitForSeconds(0.1f);
            SetSceneImage("CloseUp/DRIVERANIME0009", 9);
            SetSceneImage("CloseUp/DRIVERANIME0009", 0);
        }
        else
        {
            if(GetItemStatus("DRIVER") == ORIGIN)
            {
                SetSceneImage("CloseUp/DRIVERANIME0009", 9);
                yield return new WaitForSeconds(0.1f);
                SetSceneImage("CloseUp/DRIVERANIME0008", 9);
                yield return new WaitForSeconds(0.1f);
                SetSceneImage("CloseUp/DRIVERANIME0007", 9);
                yield return new WaitForSeconds(0.1f);
                SetSceneImage("CloseUp/DRIVERANIME0006", 9);
                yield return new WaitForSeconds(0.1f);
                SetSceneImage("CloseUp/DRIVERANIME0005", 9);
                yield return new WaitForSeconds(0.1f);
                SetSceneImage("CloseUp/DRIVERANIME0004", 9);
                yield return new WaitForSeconds(0.1f);
                SetSceneImage("CloseUp/DRIVERANIME0003", 9);
                yield return new WaitForSeconds(0.1f);
                SetSceneImage("CloseUp/DRIVERANIME0002", 9);
                yield return new WaitForSeconds(0.1f);
                SetSceneImage("CloseUp/DRIVERANIME0001", 9);
                yield return new WaitForSeconds(0.1f);
                SetSceneImage("CloseUp/DRIVERANIME0000", 9);
                SetSceneImage("CloseUp/TABLE", 0);
            }
            else
            {
                SetSceneImage("CloseUp/DRIVERANIMEN0009", 9);
                yield return new WaitForSeconds(0.1f);
                SetSceneImage("CloseUp/DRIVERANIMEN0008", 9);
                yield return new WaitForSeconds(0.1f);
                SetSceneImage("CloseUp/DRIVERANIMEN0007", 9);
                yield return new WaitForSeconds(0.1f);
                SetSceneImage("CloseUp/DRIVERANIMEN0006", 9);
                yield return new WaitForSeconds(0.1f);
                SetSceneImage("CloseUp/DRIVERANIMEN0005", 9);
                yield return new WaitForSeconds(0.1f);
                SetSceneImage("CloseUp/DRIVERANIMEN0004", 9);
                yield return new WaitForSeconds(0.1f);
                SetSceneImage("CloseUp/DRIVERANIMEN0003", 9);
                yield return new WaitForSeconds(0.1f);
                SetSceneImage("CloseUp/DRIVERANIMEN0002", 9);
                yield return new WaitForSeconds(0.1f);
                SetSceneImage("CloseUp/DRIVERANIMEN0001", 9);
                yield return new WaitForSeconds(0.1f);
                SetSceneImage("CloseUp/DRIVERANIMEN0000", 9);
                SetSceneImage("CloseUp/TABLE", 0);
            }
        }
        disabledUI = false;
        if (change)
        {
            nowTable = DRIVER;
            // Recorded for goTips once the screwdriver mechanism has been raised.
            if (!driverFlag)
            {
                driverFlag = true;
            }
        }
        else
        {
            nowTable = NOTHING;
            dropSound.Play();
            SetItemStatus("ROCK1", OWNED, true);
            SetItemStatus("ROCK2", OWNED, true);
            SetItemStatus("ROCK3", OWNED, true);
            SetItemStatus("ROCK5", OWNED, true);
        }
        SetScene();
        SaveData();
    }

    IEnumerator TableAnime(bool change)
    {
        // Same structure for the table mechanism, using the K frames while the key is still on it.
        disabledUI = true;
        yield return new WaitForSeconds(0.5f);
        rockWallSound.Play();
        if (change)
        {
            if (GetItemStatus("KEY") == ORIGIN)
            {
                SetSceneImage("CloseUp/TABLEANIMEK0000", 9);
                yield return new WaitForSeconds(0.1f);
                SetSceneImage("CloseUp/TABLEANIMEK0001", 9);
                yield return new WaitForSeconds(0.1f);
                SetSceneImage("CloseUp/TABLEANIMEK0002", 9);
                yield return new WaitForSeconds(0.1f);
                SetSceneImage("CloseUp/TABLEANIMEK0003", 9);
                yield return new WaitForSeconds(0.1f);
                SetSceneImage("CloseUp/TABLEANIMEK0004", 9);
                yield return new WaitForSeconds(0.1f);
                SetSceneImage("CloseUp/TABLEANIMEK0005", 9);
                yield return new WaitForSeconds(0.1f);
                SetSceneImage("CloseUp/TABLEANIMEK0006", 9);
                yield return new WaitForSeconds(0.1f);
                SetSceneImage("CloseUp/TABLEANIMEK0007", 9);
                yield return new WaitForSeconds(0.1f);
                SetSceneImage("CloseUp/TABLEANIMEK0008", 9);
                yield return new WaitForSeconds(0.1f);
                SetSceneImage("CloseUp/TABLEANIMEK0009", 9);
                SetSceneImage("CloseUp/TABLEANIMEK0009", 0);
            }
            else
            {
                SetSceneImage("CloseUp/TABLEANIME0000", 9);
                yield return new WaitForSeconds(0.1f);
                SetSceneImage("CloseUp/TABLEANIME0001", 9);
                yield return new WaitForSeconds(0.1f);
                SetSceneImage("CloseUp/TABLEANIME0002", 9);
                yield return new WaitForSeconds(0.1f);
                SetSceneImage("CloseUp/TABLEANIME0003", 9);
                yield return new WaitForSeconds(0.1f);
                SetSceneImage("CloseUp/TABLEANIME0004", 9);
                yield return new WaitForSeconds(0.1f);
                SetSceneImage("CloseUp/TABLEANIME0005", 9);
                yield return new WaitForSeconds(0.1f);
                SetSceneImage("CloseUp/TABLEANIME0006", 9);
                yield return new WaitForSeconds(0.1f);
                SetSceneImage("CloseUp/TABLEANIME0007", 9);
                yield return new WaitForSeconds(0.1f);
                SetSceneImage("CloseUp/TABLEANIME0008", 9);
                yield return new WaitForSeconds(0.1f);
                SetSceneImage("CloseUp/TABLEANIME0009", 9);
                SetSceneImage("CloseUp/TABLEANIME0009", 0);
            }
        }
        else
        {
            if (GetItemStatus("KEY") == ORIGIN)
            {
                SetSceneImage("CloseUp/TABLEANIMEK0009", 9);
                yield return new WaitForSeconds(0.1f);
                SetSceneImage("CloseUp/TABLEANIMEK0008", 9);
                yield return new WaitForSeconds(0.1f);
                SetSceneImage("CloseUp/TABLEANIMEK0007", 9);
                yield return new WaitForSeconds(0.1f);
                SetSceneImage("CloseUp/TABLEANIMEK0006", 9);
                yield return new WaitForSeconds(0.1f);
                SetSceneImage("CloseUp/TABLEANIMEK0005", 9);
                yield return new WaitForSeconds(0.1f);
                SetSceneImage("CloseUp/TABLEANIMEK0004", 9);
                yield return new WaitForSeconds(0.1f);
                SetSceneImage("CloseUp/TABLEANIMEK0003", 9);
                yield return new WaitForSeconds(0.1f);
                SetSceneImage("CloseUp/TABLEANIMEK0002", 9);
                yield return new WaitForSeconds(0.1f);
                SetSceneImage("CloseUp/TABLEANIMEK0001", 9);
                yield return new WaitForSeconds(0.1f);
                SetSceneImage("CloseUp/TABLEANIMEK0000", 9);
                SetSceneImage("CloseUp/TABLE", 0);
            }
            else
            {
                SetSceneImage("CloseUp/TABLEANIME0009", 9);
                yield return new WaitForSeconds(0.1f);
                SetSceneImage("CloseUp/TABLEANIME0008", 9);
                yield return new WaitForSeconds(0.1f);
                SetSceneImage("CloseUp/TABLEANIME0007", 9);
                yield return new WaitForSeconds(0.1f);
                SetSceneImage("CloseUp/TABLEANIME0006", 9);
                yield return new WaitForSeconds(0.1f);
                SetSceneImage("CloseUp/TABLEANIME0005", 9);
                yield return new WaitForSeconds(0.1f);
                SetSceneImage("CloseUp/TABLEANIME0004", 9);
                yield return new WaitForSeconds(0.1f);
                SetSceneImage("CloseUp/TABLEANIME0003", 9);
                yield return new WaitForSeconds(0.1f);
                SetSceneImage("CloseUp/TABLEANIME0002", 9);
                yield return new WaitForSeconds(0.1f);
                SetSceneImage("CloseUp/TABLEANIME0001", 9);
                yield return new WaitForSeconds(0.1f);
                SetSceneImage("CloseUp/TABLEANIME0000", 9);
                SetSceneImage("CloseUp/TABLE", 0);
            }
        }
        disabledUI = false;
        if (change)
        {
            nowTable = TABLE;
            // Recorded for goTips once the table mechanism has been raised.
            if (!tableFlag)
            {
                tableFlag = true;
            }
        }
        else
        {
            nowTable = NOTHING;
            dropSound.Play();
            SetItemStatus("ROCK1", OWNED, true);
            SetItemStatus("ROCK2", OWNED, true);
            SetItemStatus("ROCK3", OWNED, true);
            SetItemStatus("ROCK4", OWNED, true);
        }
        SetScene();
        SaveData();
    }

    IEnumerator TreeAnime(bool change)
    {
        // Same structure for the tree, using the L frames once the ladder has been leaned against
        // it.
        disabledUI = true;
        yield return new WaitForSeconds(0.5f);
        rockWallSound.Play();
        if (change)
        {
            if (GetItemStatus("LADDER") == DISPOSED)
            {
                SetSceneImage("CloseUp/TREEANIMEL0000", 9);
                yield return new WaitForSeconds(0.1f);
                SetSceneImage("CloseUp/TREEANIMEL0001", 9);
                yield return new WaitForSeconds(0.1f);
                SetSceneImage("CloseUp/TREEANIMEL0002", 9);
                yield return new WaitForSeconds(0.1f);
                SetSceneImage("CloseUp/TREEANIMEL0003", 9);
                yield return new WaitForSeconds(0.1f);
                SetSceneImage("CloseUp/TREEANIMEL0004", 9);
                yield return new WaitForSeconds(0.1f);
                SetSceneImage("CloseUp/TREEANIMEL0005", 9);
                yield return new WaitForSeconds(0.1f);
                SetSceneImage("CloseUp/TREEANIMEL0006", 9);
                yield return new WaitForSeconds(0.1f);
                SetSceneImage("CloseUp/TREEANIMEL0007", 9);
                yield return new WaitForSeconds(0.1f);
                SetSceneImage("CloseUp/TREEANIMEL0008", 9);
                yield return new WaitForSeconds(0.1f);
                SetSceneImage("CloseUp/TREEANIMEL0009", 9);
                SetSceneImage("CloseUp/TREEANIMEL0009", 0);
            }
            else
            {
                SetSceneImage("CloseUp/TREEANIME0000", 9);
                yield return new WaitForSeconds(0.1f);
                SetSceneImage("CloseUp/TREEANIME0001", 9);
                yield return new WaitForSeconds(0.1f);
                SetSceneImage("CloseUp/TREEANIME0002", 9);
                yield return new WaitForSeconds(0.1f);
                SetSceneImage("CloseUp/TREEANIME0003", 9);
                yield return new WaitForSeconds(0.1f);
                SetSceneImage("CloseUp/TREEANIME0004", 9);
                yield return new WaitForSeconds(0.1f);
                SetSceneImage("CloseUp/TREEANIME0005", 9);
                yield return new WaitForSeconds(0.1f);
                SetSceneImage("CloseUp/TREEANIME0006", 9);
                yield return new WaitForSeconds(0.1f);
                SetSceneImage("CloseUp/TREEANIME0007", 9);
                yield return new WaitForSeconds(0.1f);
                SetSceneImage("CloseUp/TREEANIME0008", 9);
                yield return new WaitForSeconds(0.1f);
                SetSceneImage("CloseUp/TREEANIME0009", 9);
                SetSceneImage("CloseUp/TREEANIME0009", 0);
            }
        }
        else
        {
            if (GetItemStatus("LADDER") == DISPOSED)
            {
                SetSceneImage("CloseUp/TREEANIMEL0009", 9);
                yield return new WaitForSeconds(0.1f);
                SetSceneImage("CloseUp/TREEANIMEL0008", 9);
                yield return new WaitForSeconds(0.1f);
                SetSceneImage("CloseUp/TREEANIMEL0007", 9);
                yield return new WaitForSeconds(0.1f);
                SetSceneImage("CloseUp/TREEANIMEL0006", 9);
                yield return new WaitForSeconds(0.1f);
                SetSceneImage("CloseUp/TREEANIMEL0005", 9);
                yield return new WaitForSeconds(0.1f);
                SetSceneImage("CloseUp/TREEANIMEL0004", 9);
                yield return new WaitForSeconds(0.1f);
                SetSceneImage("CloseUp/TREEANIMEL0003", 9);
                yield return new WaitForSeconds(0.1f);
                SetSceneImage("CloseUp/TREEANIMEL0002", 9);
                yield return new WaitForSeconds(0.1f);
                SetSceneImage("CloseUp/TREEANIMEL0001", 9);
                yield return new WaitForSeconds(0.1f);
                SetSceneImage("CloseUp/TREEANIMEL0000", 9);
                SetSceneImage("CloseUp/TABLE", 0);
            }
            else
            {
                SetSceneImage("CloseUp/TREEANIME0009", 9);
                yield return new WaitForSeconds(0.1f);
                SetSceneImage("CloseUp/TREEANIME0008", 9);
                yield return new WaitForSeconds(0.1f);
                SetSceneImage("CloseUp/TREEANIME0007", 9);
                yield return new WaitForSeconds(0.1f);
                SetSceneImage("CloseUp/TREEANIME0006", 9);
                yield return new WaitForSeconds(0.1f);
                SetSceneImage("CloseUp/TREEANIME0005", 9);
                yield return new WaitForSeconds(0.1f);
                SetSceneImage("CloseUp/TREEANIME0004", 9);
                yield return new WaitForSeconds(0.1f);
                SetSceneImage("CloseUp/TREEANIME0003", 9);
                yield return new WaitForSeconds(0.1f);
                SetSceneImage("CloseUp/TREEANIME0002", 9);
                yield return new WaitForSeconds(0.1f);
                SetSceneImage("CloseUp/TREEANIME0001", 9);
                yield return new WaitForSeconds(0.1f);
                SetSceneImage("CloseUp/TREEANIME0000", 9);
                SetSceneImage("CloseUp/TABLE", 0);
            }
        }
        disabledUI = false;
        if (change)
        {
            nowTable = TREE;
            // Recorded for goTips once the tree has been raised.
            if (!treeFlag)
            {
                treeFlag = true;
            }
        }
        else
        {
            nowTable = NOTHING;
            dropSound.Play();
            SetItemStatus("ROCK1", OWNED, true);
            SetItemStatus("ROCK2", OWNED, true);
            SetItemStatus("ROCK3", OWNED, true);
            SetItemStatus("ROCK4", OWNED, true);
        }
        SetScene();
        SaveData();
    }

    IEnumerator DoorOpenAnime()
    {
        // After a one second pause, the lock close-up gives way to the wall view and the unlock
        // sound plays. 1.5 seconds later the rocks in hand and the note are discarded and doorLock
        // is cleared, so the south wall redraws open.
        disabledUI = true;
        yield return new WaitForSeconds(1f);
        sceneName = "BLANK";
        unlockSound.Play();
        SetScene();
        yield return new WaitForSeconds(1.5f);
        disabledUI = false;
        // Only rocks in the hand are discarded; rocks lying on the table keep their slot status.
        if(GetItemStatus("ROCK1") == OWNED) { SetItemStatus("ROCK1", DISPOSED, true); }
        if(GetItemStatus("ROCK2") == OWNED) { SetItemStatus("ROCK2", DISPOSED, true); }
        if(GetItemStatus("ROCK3") == OWNED) { SetItemStatus("ROCK3", DISPOSED, true); }
        if(GetItemStatus("ROCK4") == OWNED) { SetItemStatus("ROCK4", DISPOSED, true); }
        if(GetItemStatus("ROCK5") == OWNED) { SetItemStatus("ROCK5", DISPOSED, true); }
        SetItemStatus("NOTE", DISPOSED, true);
        doorLock = false;
        unlock2Sound.Play();
        SetScene();
        SaveData();
    }

    IEnumerator SmallDoorAnime()
    {
        // Rebuilds the back stack to hold only TABLE before switching to TABLETREEUP, so back from
        // the small-room view returns to the table whatever path led to the door.
        disabledUI = true;
        yield return new WaitForSeconds(1f);

        ClearStockScene();
        sceneName = "TABLE";
        StockScene();
        sceneName = "TABLETREEUP";

        unlockSound.Play();
        SetScene();
        yield return new WaitForSeconds(1.5f);
        disabledUI = false;
        // The door counts as open and the key is used up only after the 1.5 second pause, when
        // input is unblocked.
        smallRoomOpen = true;
        SetItemStatus("KEY", DISPOSED, true);
        SetScene();
        unlock2Sound.Play();
        SaveData();
    }

    IEnumerator LidAnime()
    {
        // Called after the last screw comes out. One second later the lid is removed, the
        // screwdriver is used up, and the hole button light puzzle in CheckBtn becomes possible.
        disabledUI = true;
        yield return new WaitForSeconds(1f);
        disabledUI = false;
        lockLid = false;
        SetItemStatus("DRIVER", DISPOSED, true);
        SetScene();
        metallicSound.Play();
        SaveData();
    }

    IEnumerator EndAnime()
    {
        // Ending sequence. Taps stay blocked, the mask alpha rises with elapsed time over a
        // fadetime of 3 until it passes 1, and after a further 0.5 seconds chapterNum 2 is saved
        // and the End scene loads.
        disabledUI = true;
        time = 0;
        fadetime = 3;
        fadingAlpha = 0;
        fadingSprite.sprite = Resources.Load<Sprite>("ETC/FADINGMASK");
        fadingSprite.material.color = new Color(1f, 1f, 1f, fadingAlpha);
        while (fadingAlpha <= 1)
        {
            time += Time.deltaTime;
            // Each step waits about one frame and adds that frame's deltaTime. At 60 frames per
            // second, alpha grows by about 0.0056 per step.
            yield return new WaitForSeconds(Time.deltaTime);
            fadingAlpha = time / fadetime;
            fadingSprite.material.color = new Color(1f, 1f, 1f, fadingAlpha);
        }
        yield return new WaitForSeconds(0.5f);
        chapterNum = 2;
        SaveData();
        SceneManager.LoadScene("End");
    }

    IEnumerator MomentAnime(string SceneName, float tm)
    {
        // Lays a still on layer 1 for tm seconds, then a full redraw removes it. Taps are not
        // blocked meanwhile.
        SetSceneImage(SceneName, 1);
        yield return new WaitForSeconds(tm);
        SetScene();
    }

    void SwitchButtons(bool bl)
    {
        // true shows the whole HUD and redraws; the redraw then hides either the turn buttons or
        // the back button through ChangeDirectionButton and sets the tips button from japanMode.
        // false hides everything, including the tips button, without redrawing.
        if (bl)
        {
            buttonStat = true;
            turnRightButton.gameObject.SetActive(true);
            turnLeftButton.gameObject.SetActive(true);
            goBackButton.gameObject.SetActive(true);
            itemBox1.gameObject.SetActive(true);
            itemBox2.gameObject.SetActive(true);
            itemBox3.gameObject.SetActive(true);
            itemBox4.gameObject.SetActive(true);
            itemBox5.gameObject.SetActive(true);
            itemBox6.gameObject.SetActive(true);
            itemBox7.gameObject.SetActive(true);
            itemBoxImage1.gameObject.SetActive(true);
            itemBoxImage2.gameObject.SetActive(true);
            itemBoxImage3.gameObject.SetActive(true);
            itemBoxImage4.gameObject.SetActive(true);
            itemBoxImage5.gameObject.SetActive(true);
            itemBoxImage6.gameObject.SetActive(true);
            itemBoxImage7.gameObject.SetActive(true);
            informationButton.gameObject.SetActive(true);
            if(japanMode)
            {
                tipsButton.gameObject.SetActive(true);
            }
            SetScene();
        }
        else
        {
            buttonStat = false;
            turnRightButton.gameObject.SetActive(false);
            turnLeftButton.gameObject.SetActive(false);
            goBackButton.gameObject.SetActive(false);
            itemBox1.gameObject.SetActive(false);
            itemBox2.gameObject.SetActive(false);
            itemBox3.gameObject.SetActive(false);
            itemBox4.gameObject.SetActive(false);
            itemBox5.gameObject.SetActive(false);
            itemBox6.gameObject.SetActive(false);
            itemBox7.gameObject.SetActive(false);
            itemBoxImage1.gameObject.SetActive(false);
            itemBoxImage2.gameObject.SetActive(false);
            itemBoxImage3.gameObject.SetActive(false);
            itemBoxImage4.gameObject.SetActive(false);
            itemBoxImage5.gameObject.SetActive(false);
            itemBoxImage6.gameObject.SetActive(false);
            itemBoxImage7.gameObject.SetActive(false);
            informationButton.gameObject.SetActive(false);
            tipsButton.gameObject.SetActive(false);
        }
    }

    void ClearSceneImage(int i)
    {
        // Index 0 is the base layer and 1 to 9 are the overlays; any other value does nothing.
        switch (i)
        {
            case 0:
                baseSprite.sprite = null;
                break;
            case 1:
                ol1Sprite.sprite = null;
                break;
            case 2:
                ol2Sprite.sprite = null;
                break;
            case 3:
                ol3Sprite.sprite = null;
                break;
            case 4:
                ol4Sprite.sprite = null;
                break;
            case 5:
                ol5Sprite.sprite = null;
                break;
            case 6:
                ol6Sprite.sprite = null;
                break;
            case 7:
                ol7Sprite.sprite = null;
                break;
            case 8:
                ol8Sprite.sprite = null;
                break;
            case 9:
                ol9Sprite.sprite = null;
                break;
            default:
                break;
        }
    }

    void SetSceneImage(string imgName, int i)
    {
        //指定したプレハブとマテリアルをResourcesフォルダから読み込み
        Sprite sprite = Resources.Load<Sprite>(imgName);
        // Resources.Load returns null for a path it cannot find, which simply leaves that layer
        // empty. The index mapping matches ClearSceneImage.
        switch (i)
        {
            case 0:
                baseSprite.sprite = sprite;
                break;
            case 1:
                ol1Sprite.sprite = sprite;
                break;
            case 2:
                ol2Sprite.sprite = sprite;
                break;
            case 3:
                ol3Sprite.sprite = sprite;
                break;
            case 4:
                ol4Sprite.sprite = sprite;
                break;
            case 5:
                ol5Sprite.sprite = sprite;
                break;
            case 6:
                ol6Sprite.sprite = sprite;
                break;
            case 7:
                ol7Sprite.sprite = sprite;
                break;
            case 8:
                ol8Sprite.sprite = sprite;
                break;
            case 9:
                ol9Sprite.sprite = sprite;
                break;
            default:
                break;
        }
    }

    void GotItemProcedure(string str, bool snd)
    {
        // The fields are set before SetItemStatus because that call redraws. The redraw therefore
        // already sees itemMode and currentItemName, shows the new item, and plays the pickup
        // sound when snd is true.
        gotItem = snd;
        currentItemName = str;
        hotItemName = "BLANK";
        itemMode = true;

        SetItemStatus(str, OWNED, true);
    }

    public void SetItemStatus(string itemName, int val, bool clearSelect)
    {
        // Linear search by name; only the first match changes. Found or not, the screen is redrawn
        // and the state saved, so every call costs a full SetScene and SaveData.
        for (int i = 0; i < item.Length; i++)
        {
            if (item[i].itemName == itemName)
            {
                item[i].itemStatus = val;
                // PutRock passes false so that taking back the rock already in a slot does not
                // drop the rock the player has selected.
                if (clearSelect)
                {
                    hotItemName = "BLANK";
                    ClearSelectedItemBox();
                }
                SetScene();
                SaveData();
                return;
            }
        }
        SetScene();
        SaveData();
    }

    IEnumerator FadeIn(float intervalTime, float excecuteTime)
    {
        // Holds the mask fully opaque for intervalTime, then lowers alpha from 1 as time counts
        // down from excecuteTime, ending just below 0. Taps are blocked throughout. For example,
        // FadeIn(0.1f, 1f) gives 0.1 second opaque, then about one second of fade.
        disabledUI = true;
        fadingSprite.sprite = Resources.Load<Sprite>("ETC/FADINGMASK");
        time = fadetime = excecuteTime;
        fadingAlpha = 1f;
        //マテリアルのテクスチャを指定されたものに切り替え
        fadingSprite.material.color = new Color(1f, 1f, 1f, fadingAlpha);
        yield return new WaitForSeconds(intervalTime);
        while (fadingAlpha >= 0)
        {
            time -= Time.deltaTime;
            yield return new WaitForSeconds(Time.deltaTime);
            fadingAlpha = time / fadetime;
            fadingSprite.material.color = new Color(1f, 1f, 1f, fadingAlpha);
        }
        disabledUI = false;
    }

    void StockScene()
    {
        // Pushes the current close-up onto the stack. With four entries already stored, the oldest
        // entry, sceneStock4, is dropped.
        sceneStock4 = sceneStock3;
        sceneStock3 = sceneStock2;
        sceneStock2 = sceneStock1;
        sceneStock1 = sceneName;
    }

    void ClearStockScene()
    {
        // Used when a move makes earlier close-ups irrelevant, such as entering floor 2 or
        // rebuilding the path in SmallDoorAnime.
        sceneStock4 = sceneStock3 = sceneStock2 = sceneStock1 = "BLANK";
    }

    int GetItemStatus(string str)
    {
        // An unknown name returns 0, the same value as ORIGIN, so a misspelt name reads as an
        // untouched item.
        for (int i= 0; i < item.Length; i++)
        {
            if(item[i].itemName == str)
            {
                return item[i].itemStatus;
            }
        }
        return 0;
    }

    void ChangeDirectionButton()
    {
        // The turn buttons appear only on a wall view outside item view. Every other view shows
        // the back button instead.
        if(sceneName == "BLANK" && !itemMode)
        {
            turnRightButton.gameObject.SetActive(true);
            turnLeftButton.gameObject.SetActive(true);
            goBackButton.gameObject.SetActive(false);
        }
        else
        {
            turnRightButton.gameObject.SetActive(false);
            turnLeftButton.gameObject.SetActive(false);
            goBackButton.gameObject.SetActive(true);
        }
    }

    bool CheckTouchPos(TouchPoint touchPoint)
    {
        // A null rectangle is replaced by an empty one that no tap can hit.
        if (touchPoint == null) { touchPoint = new TouchPoint(0f, 0f, 0f, 0f); }
        // Unity reports the pointer in pixels from the bottom left, so the rectangles use y
        // pointing up in the reference space.
        touchPos = Input.mousePosition;
        AdjustTouchPoint();    //現端末の解像度の取得・補正値の計算は無駄が多いので、実際にタッチして判定する時に処理したい
        // Scales the tap into reference space and tests that it lies strictly inside, so points on
        // an edge miss. For example, on a 1200 by 2048 screen both ratios are 0.5, so a tap at
        // (600, 1000) becomes (300, 500), which is inside tablePos.
        if (touchPos.y * adjustHeight > touchPoint.startPoint.y && touchPos.y * adjustHeight < touchPoint.endPoint.y &&
            touchPos.x * adjustWidth > touchPoint.startPoint.x && touchPos.x * adjustWidth < touchPoint.endPoint.x)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    void AdjustTouchPoint()
    {
        // Recomputed at each hit test, so the scaling follows the current screen size. Both ratios
        // are floats because the reference sizes are float constants.
        int width = Screen.width;
        int height = Screen.height;
        adjustWidth = refWidth / width;
        adjustHeight = refHeight / height;
    }

    bool StrToBool(string str)
    {
        // Matches the "True" that bool.ToString() writes in SaveData. A missing key comes back as
        // an empty string and so reads as false.
        if (str == "True") { return true; } else { return false; }
    }

    public void OnItemBox1Clicked()
    {
        // Empty slots and blocked input are ignored. Box 1 may hold the left arrow, which returns
        // to the first page. Otherwise the first tap selects the item as hotItemName and a second
        // tap on the same box opens it in item view.
        if (itemBox1.itemName == "BLANK" || disabledUI) { return; }
        searchSound.Play();
        if (itemBox1.itemName =="LeftArrow")
        {
            itemBoxPage = true;
            hotItemName = "BLANK";
            ClearSelectedItemBox();
            SetScene();
            return;
        }
        
        // A selected box still has its name in hotItemName, which DisplayCurrentItem copies to
        // currentItemName before clearing it.
        if (itemBox1.isSelected)
        {
            itemBox1.isSelected = false;
            itemLook = false;
            DisplayCurrentItem();
        }
        else
        {
            ClearSelectedItemBox();
            itemBox1.isSelected = true;
            hotItemName = itemBox1.itemName;
        }
    }

    public void OnItemBox2Clicked()
    {
        // Box 2 follows box 1's select-then-open rule without the arrow check.
        if (itemBox2.itemName == "BLANK" || disabledUI) { return; }
        searchSound.Play();
        if (itemBox2.isSelected)
        {
            itemBox2.isSelected = false;
            itemLook = false;
            DisplayCurrentItem();
        }
        else
        {
            ClearSelectedItemBox();
            itemBox2.isSelected = true;
            hotItemName = itemBox2.itemName;
        }

    }

    public void OnItemBox3Clicked()
    {
        // Same select-then-open rule for box 3.
        if (itemBox3.itemName == "BLANK" || disabledUI) { return; }
        searchSound.Play();
        if (itemBox3.isSelected)
        {
            itemBox3.isSelected = false;
            itemLook = false;
            DisplayCurrentItem();
        }
        else
        {
            ClearSelectedItemBox();
            itemBox3.isSelected = true;
            hotItemName = itemBox3.itemName;
        }
    }

    public void OnItemBox4Clicked()
    {
        // Same select-then-open rule for box 4.
        if (itemBox4.itemName == "BLANK" || disabledUI) { return; }
        searchSound.Play();
        if (itemBox4.isSelected)
        {
            itemBox4.isSelected = false;
            itemLook = false;
            DisplayCurrentItem();
        }
        else
        {
            ClearSelectedItemBox();
            itemBox4.isSelected = true;
            hotItemName = itemBox4.itemName;
        }

    }

    public void OnItemBox5Clicked()
    {
        // Same select-then-open rule for box 5.
        if (itemBox5.itemName == "BLANK" || disabledUI) { return; }
        searchSound.Play();
        if (itemBox5.isSelected)
        {
            itemBox5.isSelected = false;
            itemLook = false;
            DisplayCurrentItem();
        }
        else
        {
            ClearSelectedItemBox();
            itemBox5.isSelected = true;
            hotItemName = itemBox5.itemName;
        }

    }

    public void OnItemBox6Clicked()
    {
        // Same select-then-open rule for box 6.
        if (itemBox6.itemName == "BLANK" || disabledUI) { return; }
        searchSound.Play();
        if (itemBox6.isSelected)
        {
            itemBox6.isSelected = false;
            itemLook = false;
            DisplayCurrentItem();
        }
        else
        {
            ClearSelectedItemBox();
            itemBox6.isSelected = true;
            hotItemName = itemBox6.itemName;
        }

    }

    public void OnItemBox7Clicked()
    {
        // Box 7 may hold the right arrow, which shows the second page; otherwise it follows the
        // same select-then-open rule.
        if (itemBox7.itemName == "BLANK" || disabledUI) { return; }
        searchSound.Play();
        if (itemBox7.itemName == "RightArrow")
        {
            itemBoxPage = false;
            hotItemName = "BLANK";
            ClearSelectedItemBox();
            SetScene();
            return;
        }
        if (itemBox7.isSelected)
        {
            itemBox7.isSelected = false;
            itemLook = false;
            DisplayCurrentItem();
        }
        else
        {
            ClearSelectedItemBox();
            itemBox7.isSelected = true;
            hotItemName = itemBox7.itemName;
        }
    }

    void DisplayCurrentItem()
    {
        // Opens the selected item full screen and clears the selection, then redraws and saves.
        currentItemName = hotItemName;
        hotItemName = "BLANK";
        itemMode = true;
        SetScene();
        SaveData();
    }

    public void ClearSelectedItemBox()
    {
        // Deselects all seven boxes together, since at most one may be selected.
        itemBox1.isSelected = itemBox2.isSelected = itemBox3.isSelected = itemBox4.isSelected = itemBox5.isSelected = itemBox6.isSelected = itemBox7.isSelected = false;
        hotItemName = "BLANK";
    }

    void ClearOwnItems()
    {
        // Resets every entry to blankItem so that ListUpOwnItems can refill the array from
        // scratch.
        for (int i = 0; i < ownItem.Length; i++)
        {
            ownItem[i] = blankItem;
        }
    }

    void ListUpOwnItems()
    {
        // Copies OWNED items, in the order of item, into the first "BLANK" entries. Owned items
        // beyond the length of ownItem are left out.
        ClearOwnItems();
        for (int i = 0; i < item.Length; i++)
        {
            if (item[i].itemStatus == OWNED)
            {
                for (int j = 0; j < ownItem.Length; j++)
                {
                    if (ownItem[j].itemName == "BLANK")
                    {
                        ownItem[j] = item[i];
                        break;
                    }
                }
            }
        }
    }

    void ClearItems()
    {
        // Clears the names and sprites of all seven boxes before DisplayItems fills them.
        itemBox1.itemName = blankItem.itemName;
        itemBox2.itemName = blankItem.itemName;
        itemBox3.itemName = blankItem.itemName;
        itemBox4.itemName = blankItem.itemName;
        itemBox5.itemName = blankItem.itemName;
        itemBox6.itemName = blankItem.itemName;
        itemBox7.itemName = blankItem.itemName;

        itemImage1.sprite = blankItem.itemImageSmall;
        itemImage2.sprite = blankItem.itemImageSmall;
        itemImage3.sprite = blankItem.itemImageSmall;
        itemImage4.sprite = blankItem.itemImageSmall;
        itemImage5.sprite = blankItem.itemImageSmall;
        itemImage6.sprite = blankItem.itemImageSmall;
        itemImage7.sprite = blankItem.itemImageSmall;
    }


    public void DisplayItems()
    {
        // With at most seven owned items (ownItem[7] still blank), the boxes show them directly.
        // With more, there are two pages: the first shows items 0 to 5 and a right arrow, the
        // second a left arrow and items 6 to 11. For example, nine owned items give page two the
        // arrow, items 6 to 8 and three blanks.
        ListUpOwnItems();
        ClearItems();
        if (ownItem[7].itemName == "BLANK")
        {
            itemBox1.itemName = ownItem[0].itemName;
            itemBox2.itemName = ownItem[1].itemName;
            itemBox3.itemName = ownItem[2].itemName;
            itemBox4.itemName = ownItem[3].itemName;
            itemBox5.itemName = ownItem[4].itemName;
            itemBox6.itemName = ownItem[5].itemName;
            itemBox7.itemName = ownItem[6].itemName;

            itemImage1.sprite = ownItem[0].itemImageSmall;
            itemImage2.sprite = ownItem[1].itemImageSmall;
            itemImage3.sprite = ownItem[2].itemImageSmall;
            itemImage4.sprite = ownItem[3].itemImageSmall;
            itemImage5.sprite = ownItem[4].itemImageSmall;
            itemImage6.sprite = ownItem[5].itemImageSmall;
            itemImage7.sprite = ownItem[6].itemImageSmall;
        }
        else
        {
            if (itemBoxPage)
            {
                itemBox1.itemName = ownItem[0].itemName;
                itemBox2.itemName = ownItem[1].itemName;
                itemBox3.itemName = ownItem[2].itemName;
                itemBox4.itemName = ownItem[3].itemName;
                itemBox5.itemName = ownItem[4].itemName;
                itemBox6.itemName = ownItem[5].itemName;
                itemBox7.itemName = rightArrow.itemName;

                itemImage1.sprite = ownItem[0].itemImageSmall;
                itemImage2.sprite = ownItem[1].itemImageSmall;
                itemImage3.sprite = ownItem[2].itemImageSmall;
                itemImage4.sprite = ownItem[3].itemImageSmall;
                itemImage5.sprite = ownItem[4].itemImageSmall;
                itemImage6.sprite = ownItem[5].itemImageSmall;
                itemImage7.sprite = rightArrow.itemImageSmall;
            }
            else
            {
                itemBox1.itemName = leftArrow.itemName;
                itemBox2.itemName = ownItem[6].itemName;
                itemBox3.itemName = ownItem[7].itemName;
                itemBox4.itemName = ownItem[8].itemName;
                itemBox5.itemName = ownItem[9].itemName;
                itemBox6.itemName = ownItem[10].itemName;
                itemBox7.itemName = ownItem[11].itemName;

                itemImage1.sprite = leftArrow.itemImageSmall;
                itemImage2.sprite = ownItem[6].itemImageSmall;
                itemImage3.sprite = ownItem[7].itemImageSmall;
                itemImage4.sprite = ownItem[8].itemImageSmall;
                itemImage5.sprite = ownItem[9].itemImageSmall;
                itemImage6.sprite = ownItem[10].itemImageSmall;
                itemImage7.sprite = ownItem[11].itemImageSmall;
            }
        }
    }

    void SaveItemData(string str)
    {
        // Stores the status under the item's own name. A name not found in item writes nothing.
        for (int i = 0; i < item.Length; i++)
        {
            if (str == item[i].itemName)
            {
                PlayerPrefs.SetInt(str, item[i].itemStatus);
                break;
            }
        }
    }

    void LoadItemData(string str)
    {
        // A missing key reads as 0, which is ORIGIN. Unlike SaveItemData, it sets every entry that
        // has this name.
        for (int i = 0; i < item.Length; i++)
        {
            if (str == item[i].itemName)
            {
                item[i].itemStatus = PlayerPrefs.GetInt(str);
            }
        }
    }
    /*==================================================================================*/

    public void OnInformationButtonClicked()
    {
        // Saves first because GoInfo leaves this scene.
        if (disabledUI) { return; }
        searchSound.Play();
        SaveData();
        StartCoroutine(GoInfo());
    }

    public void OnTipsButtonClicked()
    {
        // Only opens the confirmation dialog, which blocks taps until one of its buttons is
        // pressed.
        if (disabledUI) { return; }
        searchSound.Play();
        ShowAlert(true);
    }

    IEnumerator GoInfo()
    {
        // Shows the loading image on the base layer for 0.5 seconds before the Info scene loads.
        baseSprite.sprite = Resources.Load<Sprite>("ETC/LOADING");
        yield return new WaitForSeconds(0.5f);
        SceneManager.LoadScene("Info");
    }

    public void ShowAlert(bool onOff)
    {
        // Showing the dialog blocks taps and hiding it unblocks them.
        if (onOff)
        {
            disabledUI = true;
            rightButton.gameObject.SetActive(true);
            leftButton.gameObject.SetActive(true);
            alertImage.gameObject.SetActive(true);
        }
        else
        {
            disabledUI = false;
            rightButton.gameObject.SetActive(false);
            leftButton.gameObject.SetActive(false);
            alertImage.gameObject.SetActive(false);
        }
    }
    public void OnLeftButtonClicked()
    {
        // Confirms the tips dialog. It covers the screen with the loading image at full alpha,
        // shows an ad if Maio reports one ready, saves, and hands over to goTips.
        searchSound.Play();
        ShowAlert(false);
        fadingSprite.sprite = Resources.Load<Sprite>("ETC/LOADING");
        fadingSprite.material.color = new Color(1f, 1f, 1f, 1f);

        // Without a ready ad, the player goes straight on to the tips.
        if (Maio.CanShow())
        {
            Maio.Show();
        }

        SaveData();
        StartCoroutine(goTips());
    }

    public void OnRightButtonClicked()
    {
        // Cancels the dialog and restores input.
        searchSound.Play();
        ShowAlert(false);
    }

    IEnumerator goTips()
    {
        // Picks the first unfinished step in this order: book, table, tree, ladder raised, ladder
        // leaned on the tree, hole rock, screwdriver, hole light, and 9 once all are done. The
        // save below stores tipsNum, because the save in OnLeftButtonClicked ran before it
        // changed.
        if(!bookFlag)
        {
            tipsNum = 1;
        }else if(!tableFlag)
        {
            tipsNum = 2;
        }else if(!treeFlag)
        {
            tipsNum = 3;
        }else if(!ladderFlag)
        {
            tipsNum = 4;
        }else if(GetItemStatus("LADDER") != DISPOSED)
        {
            tipsNum = 5;
        }else if(!holeRock)
        {
            tipsNum = 6;
        }else if(!driverFlag)
        {
            tipsNum = 7;
        }else if(!holeLight)
        {
            tipsNum = 8;
        }else
        {
            tipsNum = 9;
        }

        SaveData();
        yield return new WaitForSeconds(0.5f);
        SceneManager.LoadScene("Tips");
    }

    /*==================================================================================*/
    public void LoadData()
    {
        // A missing CHAPTERNUM gives 0, which means a new game: chapterNum becomes 1 and the
        // current in-scene values are saved as the starting state.
        chapterNum = PlayerPrefs.GetInt("CHAPTERNUM", 0);
        // Read for new games as well as saved ones.
        japanMode = StrToBool(PlayerPrefs.GetString("JAPANMODE"));

        if(chapterNum == 0)
        {
            chapterNum = 1;
            SaveData();
        }else
        {
            //アイテムデータ読み込み
            LoadItemData("ROCK1");
            // Only the eleven item names listed here and in SaveData are persisted. Each missing
            // key reads as 0, which is ORIGIN.
            LoadItemData("ROCK2");
            LoadItemData("ROCK3");
            LoadItemData("ROCK4");
            LoadItemData("ROCK5");
            LoadItemData("LADDER");
            LoadItemData("KEY");
            LoadItemData("DRIVER");
            LoadItemData("NOTE");
            LoadItemData("NOTE_L");
            LoadItemData("NOTE_R");

            //ギミック記録
            doorLock = StrToBool(PlayerPrefs.GetString("DOORLOCK"));
            holeLight = StrToBool(PlayerPrefs.GetString("HOLELIGHT"));
            sc1 = StrToBool(PlayerPrefs.GetString("SC1"));
            sc2 = StrToBool(PlayerPrefs.GetString("SC2"));
            sc3 = StrToBool(PlayerPrefs.GetString("SC3"));
            sc4 = StrToBool(PlayerPrefs.GetString("SC4"));
            lockLid = StrToBool(PlayerPrefs.GetString("LOCKLID"));
            smallRoomOpen = StrToBool(PlayerPrefs.GetString("SMALLROOMOPEN"));
            holeRock = StrToBool(PlayerPrefs.GetString("HOLEROCK"));
            bookFlag = StrToBool(PlayerPrefs.GetString("BOOKFLAG"));
            tableFlag = StrToBool(PlayerPrefs.GetString("TABLEFLAG"));
            treeFlag = StrToBool(PlayerPrefs.GetString("TREEFLAG"));
            ladderFlag = StrToBool(PlayerPrefs.GetString("LADDERFLAG"));
            driverFlag = StrToBool(PlayerPrefs.GetString("DRIVERFLAG"));

            // Integers read from missing keys come back as 0.
            leverPosition_L = PlayerPrefs.GetInt("LEVERPOSITIONL");
            leverPosition_C = PlayerPrefs.GetInt("LEVERPOSITIONC");
            leverPosition_R = PlayerPrefs.GetInt("LEVERPOSITIONR");

            nowTable = PlayerPrefs.GetInt("NOWTABLE");

            al1 = PlayerPrefs.GetInt("AL1");
            al2 = PlayerPrefs.GetInt("AL2");
            al3 = PlayerPrefs.GetInt("AL3");
            al4 = PlayerPrefs.GetInt("AL4");

            //履歴記録
            directionName = PlayerPrefs.GetString("DIRECTION");
            // The view is restored as well, so play resumes at the same wall and close-up, with an
            // empty back stack.
            sceneName = PlayerPrefs.GetString("SCENE");
            chapterNum = PlayerPrefs.GetInt("CHAPTERNUM");
            tipsNum = PlayerPrefs.GetInt("TIPSNUM");
            buttonStat = StrToBool(PlayerPrefs.GetString("BUTTONSTAT"));
        }
    }

    public void SaveData()
    {
        //アイテムデータ保存
        SaveItemData("ROCK1");
        // These keys match LoadData one for one. Booleans go through ToString so that StrToBool
        // can read them back.
        SaveItemData("ROCK2");
        SaveItemData("ROCK3");
        SaveItemData("ROCK4");
        SaveItemData("ROCK5");
        SaveItemData("LADDER");
        SaveItemData("KEY");
        SaveItemData("DRIVER");
        SaveItemData("NOTE");
        SaveItemData("NOTE_L");
        SaveItemData("NOTE_R");

        //ギミック記録
        PlayerPrefs.SetString("DOORLOCK", doorLock.ToString());
        PlayerPrefs.SetString("HOLELIGHT", holeLight.ToString());
        PlayerPrefs.SetString("SC1", sc1.ToString());
        PlayerPrefs.SetString("SC2", sc2.ToString());
        PlayerPrefs.SetString("SC3", sc3.ToString());
        PlayerPrefs.SetString("SC4", sc4.ToString());
        PlayerPrefs.SetString("LOCKLID", lockLid.ToString());
        PlayerPrefs.SetString("SMALLROOMOPEN", smallRoomOpen.ToString());
        PlayerPrefs.SetString("HOLEROCK", holeRock.ToString());
        PlayerPrefs.SetString("BOOKFLAG", bookFlag.ToString());
        PlayerPrefs.SetString("TABLEFLAG", tableFlag.ToString());
        PlayerPrefs.SetString("TREEFLAG", treeFlag.ToString());
        PlayerPrefs.SetString("LADDERFLAG", ladderFlag.ToString());
        PlayerPrefs.SetString("DRIVERFLAG", driverFlag.ToString());

        PlayerPrefs.SetInt("LEVERPOSITIONL", leverPosition_L);
        PlayerPrefs.SetInt("LEVERPOSITIONC", leverPosition_C);
        PlayerPrefs.SetInt("LEVERPOSITIONR", leverPosition_R);

        PlayerPrefs.SetInt("NOWTABLE", nowTable);

        PlayerPrefs.SetInt("AL1", al1);
        PlayerPrefs.SetInt("AL2", al2);
        PlayerPrefs.SetInt("AL3", al3);
        PlayerPrefs.SetInt("AL4", al4);
        
        //履歴記録
        PlayerPrefs.SetString("DIRECTION", directionName);
        PlayerPrefs.SetString("SCENE", sceneName);
        PlayerPrefs.SetInt("CHAPTERNUM", chapterNum);
        PlayerPrefs.SetInt("TIPSNUM", tipsNum);
        // Written with the rest of the state so that LoadData can restore it on the next start.
        PlayerPrefs.SetString("JAPANMODE", japanMode.ToString());
        PlayerPrefs.SetString("BUTTONSTAT", buttonStat.ToString());
    }
    /*==================================================================================*/
    void SetSound()
    {
        // Binds sources by component order: index 0 is ambient and index 15 is the second unlock
        // sound. The AudioSources on this object must stay in that order and number at least
        // sixteen.
        AudioSource[] audioSources = gameObject.GetComponents<AudioSource>();
        ambientSound = audioSources[0];
        getSound = audioSources[1];
        clickSound = audioSources[2];
        closeDoorSound = audioSources[3];
        doorLockSound = audioSources[4];
        ironDoorShutSound = audioSources[5];
        dropSound = audioSources[6];
        metallicSound = audioSources[7];
        paperSound = audioSources[8];
        rockWallSound = audioSources[9];
        screwSound = audioSources[10];
        searchSound = audioSources[11];
        shelfOpenSound = audioSources[12];
        shortSound = audioSources[13];
        unlockSound = audioSources[14];
        unlock2Sound = audioSources[15];
    }
    /*==================================================================================*/
    void SetPos()
    {
        //引数はstartPoint.x,startPoint.y,endPoint.x,endPoint.yの順
        //タップポイントはY始点とY終点で区切られる「縦長の帯」のように配置する
        allPos = new TouchPoint(0f, 320f, refWidth, 1074f);  //スタート・ゴール等回転リセット必要な時場所ごとの外周
        // The full-width rectangles use refWidth as their right edge, so they span the whole
        // reference width.
        windowClosePos = new TouchPoint(0f, 330f, refWidth, 470f);  //インフォ閉
        resetPos = new TouchPoint(0f, 610f, refWidth, 750f);  //インフォリセット
        languagePos = new TouchPoint(0f, 470f, refWidth, 610f);  //インフォ言語
        windowAllPos = new TouchPoint(60f, 290f, 540f, 930f);  //言語ウィンドウ
        japanesePos = new TouchPoint(120f, 610f, 480f, 760f);  //日本語
        englishPos = new TouchPoint(120f, 460f, 480f, 610f);  //英語

        // CheckAction only tests the rectangles that belong to the current view, so rectangles of
        // different views may overlap, for example tablePos and centerPos.
        resultPos = new TouchPoint(90f, 350f, 300f, 550f);  //ゴール
        tablePos = new TouchPoint(170f, 400f, 430f, 660f);         //テーブル（外面の、「机」の部分をタップしたら移動できる用）
        doorPos = new TouchPoint(240f, 440f, 360f, 720f);        //部屋の外へ
        lockPos = new TouchPoint(340f, 560f, 440f, 660f);        //鍵付きドア
        leverLPos = new TouchPoint(100f, 620f, 240f, 790f);      //レバー
        leverCPos = new TouchPoint(240f, 620f, 360f, 790f);      //レバー
        leverRPos = new TouchPoint(360f, 620f, 500f, 790f);      //レバー
        leverPos = new TouchPoint(0f, 320f, refWidth, 900f);     //レバーパズルのレバー
        table1Pos = new TouchPoint(40f, 660f, 140f, 760f);       //左の机の中
        table2Pos = new TouchPoint(150f, 440f, 240f, 540f);      //真ん中の机の中
        table3Pos = new TouchPoint(285f, 785f, 380f, 860f);      //奥の机の中
        table4Pos = new TouchPoint(500f, 590f, 580f, 680f);      //右の机の中
        holePos = new TouchPoint(225f, 625f, 375f, 765f);        //穴
        // The eight hole buttons sit in a ring. Their numbers are the values stored in btn1 to
        // btn3 and summed by CheckBtn.
        btn1Pos = new TouchPoint(220f, 360f, 380f, 480f); // 420
        btn2Pos = new TouchPoint(50f, 410f, 170f, 530f); // 420
        btn3Pos = new TouchPoint(0f, 600f, 110f, 750f); // 600
        btn4Pos = new TouchPoint(50f, 765f, 170f, 930f); // 420
        btn5Pos = new TouchPoint(220f, 870f, 380f, 985f); // 420
        btn6Pos = new TouchPoint(430f, 765f, 550f, 930f); // 420
        btn7Pos = new TouchPoint(490f, 600f, refWidth, 750f); // 600
        btn8Pos = new TouchPoint(430f, 410f, 550f, 530f); // 420
        chairSLPos = new TouchPoint(70f, 440f, 155f, 625f);  //左の椅子
        chairSCPos = new TouchPoint(155f, 410f, 285f, 535f);  //中央の椅子
        chairSRPos = new TouchPoint(420f, 435f, 520f, 625f);  //右の椅子
        rock3Pos = new TouchPoint(240f, 450f, 380f, 590f);   //中央の椅子の壁に隠した石のタップポイント
        centerPos = new TouchPoint(170f, 480f, 430f, 870f);      //中央
        ladderPos = new TouchPoint(40f, 400f, 170f, 780f);      //脚立
        rock4Pos = new TouchPoint(340f, 740f, 490f, 910f);  //脚立を動かした後にひっそりある石
        // The four dial rectangles sit side by side, from left to right, each 115 units wide,
        // sharing edges that count for neither because the test is strict.
        al1Pos = new TouchPoint(70f, 615f, 185f, 765f);     //アルファベット1
        al2Pos = new TouchPoint(185f, 615f, 300f, 765f);
        al3Pos = new TouchPoint(300f, 615f, 415f, 765f);
        al4Pos = new TouchPoint(415f, 615f, 530f, 765f);
        chairE1Pos = new TouchPoint(20f, 440f, 160f, 620f);  //左の椅子
        chairE2Pos = new TouchPoint(160f, 440f, 300f, 620f);  //中央の椅子
        chairE3Pos = new TouchPoint(300f, 440f, 440f, 620f);  //右の椅子
        chairE4Pos = new TouchPoint(440f, 440f, 580f, 620f);  //奥の椅子
        chairWRPos = new TouchPoint(375f, 440f, 470f, 620f);  //右の椅子
        chairWLPos = new TouchPoint(130f, 440f, 225f, 620f);  //左の椅子
        // Screw rectangles at the four corners of the lid: sc1 and sc2 at the top and sc3 and sc4
        // at the bottom, since y grows upward.
        sc1Pos = new TouchPoint(40f, 850f, 130f, 950f);     //ドライバーで開けるコネジ
        sc2Pos = new TouchPoint(470f, 850f, 560f, 950f);
        sc3Pos = new TouchPoint(40f, 420f, 130f, 530f);
        sc4Pos = new TouchPoint(470f, 420f, 560f, 530f);
        ladderUpPos = new TouchPoint(130f, 700f, 470f, 1020f);    //脚立二階
        tableCenterPos = new TouchPoint(200f, 580f, 400f, 800f);   //机の中央
        smallLadderUpPos = new TouchPoint(110f, 700f, 410f, 1020f); //机中央から下の平台へ
        smallRoomPos = new TouchPoint(100f, 620f, 280f, 800f); //小部屋へ
        keyHolePos = new TouchPoint(240f, 460f, 340f, 620f);//鍵穴
        tableKeyPos = new TouchPoint(230f, 660f, 370f, 790f);//机の上の鍵画像
        rock5Pos = new TouchPoint(0f, 0f, 0f, 0f);//議事はダミー
        chair2Pos = new TouchPoint(120f, 440f, 480f, 630f);  //椅子
    }
}
