/*
 * Shows the game-over message with the quadrant read from the GameManager once at start, then each
 * frame turns Space into a level retry and Enter into a new game, both handed to the GameManager.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameOverText : MonoBehaviour
{
    private GameManager gameManager;

    // Start is called before the first frame update
    void Start()
    {
        gameManager = GameObject.FindWithTag("GameController").GetComponent<GameManager>();
        GetComponent<Text>().text = "YOU ONLY REACHED QUADRANT " + gameManager.GetQuadrant() + " TRY HARDER\n\n" +
            "PRESS 'SPACE' TO RETRY THE LEVEL\n" +
            "PRESS 'ENTER' TO START A NEW GAME";
    }

    // Update is called once per frame
    void Update()
    {
        // Both keys are checked separately, so pressing both in one frame triggers both calls.
        if (Input.GetKeyDown("space"))
        {
            RestartLevel();
        }
        if (Input.GetKeyDown("return"))
        {
            NewGame();
        }
    }

    public void NewGame() {
        gameManager.NewGame();
    }

    public void RestartLevel()
    {
        gameManager.RestartLevel();
    }
}
