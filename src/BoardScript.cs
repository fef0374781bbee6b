/*
 * Sets each level's board power and drop interval from Constants.Level. The repeating Plus call
 * then counts seconds. Once the count passes the interval during live play, one randomly picked
 * board is retagged "Kill" and its animation plays backwards. Every frame it also shows the
 * remaining board life. When the number of "Kill"-tagged objects reaches Constants.enemyPerLevel,
 * it marks the game over and calls GameController.GameFail three seconds later. All game state is
 * shared through static Constants fields.
 */
using UnityEngine;
using System.Collections;

public class BoardScript : MonoBehaviour
{

    public TextMesh health;
    public int boardLife;
    private int showLife;
    private int boardIndex;
    private float timer;
    public bool boardKill;
    public GameObject[] boards;
    private int seconds;
    private GameObject[] liveBoards;
    private int downBoardTime;
    // Use this for initialization
    void Start () {
        // Levels outside 1 to 20 match no branch. Plus is then never scheduled, seconds stays 0
        // and no board drops, while BoardPower keeps any earlier value.
        if (Constants.Level == 1 || Constants.Level ==2)
        {
            Constants.BoardPower = 1;
            Constants.BoardheadShotPower = Constants.BoardPower;
            // Plus ticks once a second. seconds must exceed 20, so the first board drops about 21 s
            // in.
            InvokeRepeating("Plus", 1, 1);
            downBoardTime = 20;

        }
        if (Constants.Level == 3 || Constants.Level == 4)
        {
            Constants.BoardPower = 2;
            Constants.BoardheadShotPower= Constants.BoardPower;
            InvokeRepeating("Plus", 1, 1);
            downBoardTime = 20;
        }
        if (Constants.Level == 5 || Constants.Level == 6)
        {
            Constants.BoardPower = 3;
            Constants.BoardheadShotPower = Constants.BoardPower;
            // The first tick comes at 2 s and 31 ticks are needed to pass 30, so the first drop
            // comes about 32 s in. Levels 9–10 give about 38 s and levels 11–20 about 48 s.
            InvokeRepeating("Plus", 2, 1);
            downBoardTime = 30;

        }
        if (Constants.Level == 7 || Constants.Level == 8)
        {
            Constants.BoardPower = 4;
            Constants.BoardheadShotPower = Constants.BoardPower;
            InvokeRepeating("Plus", 2, 1);
            downBoardTime = 30;

        }
        if (Constants.Level == 9 || Constants.Level == 10)
        {
            Constants.BoardPower = 5;
            Constants.BoardheadShotPower = Constants.BoardPower;
            InvokeRepeating("Plus", 3, 1);
            downBoardTime = 35;

        }
        if (Constants.Level == 11 || Constants.Level == 12
                || Constants.Level == 13 || Constants.Level == 14
                || Constants.Level == 15 || Constants.Level == 16
                || Constants.Level == 17 || Constants.Level == 18
                || Constants.Level == 19 || Constants.Level == 20)
        {
            Constants.BoardPower = 6;
            Constants.BoardheadShotPower = Constants.BoardPower;
            InvokeRepeating("Plus", 3, 1);
            downBoardTime = 45;
        }

        showLife = Constants.BoardPower;
        health.text = ""+Constants.BoardPower;
        boards = GameObject.FindGameObjectsWithTag("Board");
        

        timer = Constants.Timing- 15;

    }
    void Update () {
        // With BoardPower 3 and boardLife 1, the text shows 2.
        showLife = Constants.BoardPower - boardLife;
        health.text = "" + showLife;

        // Plus also counts during pause, and seconds resets only here, so a board may drop on the
        // first unpaused frame.
        if (seconds> downBoardTime&& Constants.gamecomplete == false
            && Constants.gameover == false && Constants.gamepause == false)
        {
            // Resetting the count here means each later drop needs another downBoardTime + 1
            // ticks.
            seconds = 0;
            // The search runs again before each pick because dropped boards no longer count among
            // the valid targets.
            boards = GameObject.FindGameObjectsWithTag("Board");
           
            Debug.Log(timer+" timer   "+ Constants.Timing);
            // The pick can land on a board whose animated parent is already tagged "Kill".
            // BoardDown then matches no branch, and that interval passes without a drop.
            boardIndex= Random.Range(0, boards.Length);
            BoardDown();
        }

        liveBoards = GameObject.FindGameObjectsWithTag("Kill");
        // Every dropped board counts toward this total, so dropping enemyPerLevel boards ends the
        // level as a failure.
        if (liveBoards.Length == Constants.enemyPerLevel &&
            Constants.gamecomplete == false && Constants.gameover == false
            && Constants.gamepause == false )
        {
            Debug.Log("i m over");
            // waitForOver sets gameover at once. The check fails on the next frame, so only one
            // coroutine starts.
            StartCoroutine(waitForOver());
        }
    }

    void BoardDown()
    {
        // The parent's tag selects the clip. Retagging it "Kill" takes it out of future picks.
        // Speed -1 from time 0.5 plays the clip backwards from its half-second mark.
        if (boards[boardIndex].GetComponentInParent<Animation>().gameObject.tag == "Board1")
        {
            boards[boardIndex].GetComponentInParent<Animation>().gameObject.tag = "Kill";
            boards[boardIndex].GetComponentInParent<Animation>()["BoardAnimation"].speed = -1;
            boards[boardIndex].GetComponentInParent<Animation>()["BoardAnimation"].time = 0.5f;
            boards[boardIndex].GetComponentInParent<Animation>().Play("BoardAnimation");
            Constants.downBoard++;

        }
        else if (boards[boardIndex].GetComponentInParent<Animation>().gameObject.tag == "Board2")
        {
            boards[boardIndex].GetComponentInParent<Animation>().gameObject.tag = "Kill";
            boards[boardIndex].GetComponentInParent<Animation>()["BoardAnimation2"].speed = -1;
            boards[boardIndex].GetComponentInParent<Animation>()["BoardAnimation2"].time = 0.5f;
            boards[boardIndex].GetComponentInParent<Animation>().Play("BoardAnimation2");
            Constants.downBoard++;
        }
        else if (boards[boardIndex].GetComponentInParent<Animation>().gameObject.tag == "Board3")
        {
            boards[boardIndex].GetComponentInParent<Animation>().gameObject.tag = "Kill";
            boards[boardIndex].GetComponentInParent<Animation>()["BoardAnimation3"].speed = -1;
            boards[boardIndex].GetComponentInParent<Animation>()["BoardAnimation3"].time = 0.5f;
            boards[boardIndex].GetComponentInParent<Animation>().Play("BoardAnimation3");
            Constants.downBoard++;

        }
    }

    IEnumerator waitForOver()
    {
        Constants.gameover = true;
        yield return new WaitForSeconds(3);
        GameObject.Find("GameController").GetComponent<GameController>().GameFail();
    }
    void Plus()
    {
        // While settingPressed is true the count is held, unlike a plain pause, which keeps
        // counting.
        if (!Constants.settingPressed)
        {
            seconds++;
        }
    }
}
