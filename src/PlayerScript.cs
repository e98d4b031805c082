/*
 * Moves the player one grid cell per arrow key press, turning screen-relative directions into grid
 * positions through the camera script, checking them against the map, and reporting moves,
 * finishes and enemy contact to the GameManager. Input is ignored while the camera rotates.
 */
using UnityEngine;

public class PlayerScript : MonoBehaviour
{
    private int gridSize;
    private Vector3 currentPosition;
    private MapScript mapScript;
    private GameManager gameManager;

    private GameObject mainCamera;
    private CameraScript cameraScript;

    // Start is called before the first frame update
    void Start()
    {
        mainCamera = GameObject.FindGameObjectWithTag("MainCamera");
        cameraScript = mainCamera.GetComponent<CameraScript>();
        mapScript = GameObject.Find("Map").GetComponent<MapScript>();
        gameManager = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameManager>();
    }

    // Update is called once per frame
    void Update()
    {
        if (cameraScript.IsRotating())
        {
            return;
        }
        // Refreshed every frame so a move starts from the player's actual local position.
        UpdateCurrentPosition();

        if (Input.GetKeyDown("up"))
        {
            // Each pressed key is computed from the same start position, so two keys in one frame
            // do not add up; the last valid one sets the position.
            MovePlayer(0.0f, 1.0f);
        }
        if (Input.GetKeyDown("down"))
        {
            MovePlayer(0.0f, -1.0f);
        }
        if (Input.GetKeyDown("left"))
        {
            MovePlayer(-1.0f, 0.0f);
        }
        if (Input.GetKeyDown("right"))
        {
            MovePlayer(1.0f, 0.0f);
        }
    }

    private void MovePlayer(float xIncrement, float yIncrement)
    {
        Vector2 increment = new Vector2(xIncrement, yIncrement);
        Vector3 newPosition = cameraScript.TransposePosition(currentPosition, increment);
        if (mapScript.PlayerMoveIsValid(newPosition))
        {
            this.GetComponent<Transform>().localPosition = newPosition;
            gameManager.TelegraphMove();
        }
    }

    private void UpdateCurrentPosition()
    {
        currentPosition = this.GetComponent<Transform>().localPosition;
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Finish"))
        {
            gameManager.LevelComplete();
        }
        if (other.gameObject.CompareTag("Enemy"))
        {
            gameManager.YouDied();
        }
    }
}
