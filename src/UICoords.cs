using UnityEngine;
using UnityEngine.UI;

public class UICoords : MonoBehaviour
{
    private GameManager gameManager;
    private Transform playerTransform;
    // Start is called before the first frame update
    void Start()
    {
        gameManager = GameObject.FindWithTag("GameController").GetComponent<GameManager>();
        playerTransform = GameObject.FindWithTag("Player").GetComponent<Transform>();
    }

    // Update is called once per frame
    void Update()
    {
        // Shows positions counting from 1, so local (0,0,0) reads as (1, 1, 1).
        GetComponent<Text>().text = "QUADRANT " + gameManager.GetQuadrant() +
            " (" + (playerTransform.localPosition.x + 1) + ", " + (playerTransform.localPosition.y + 1) + ", " + (playerTransform.localPosition.z + 1) + ")";
    }
}
