using UnityEngine;
using UnityEngine.UI;

public class UIScore : MonoBehaviour
{
    private GameManager gameManager;
    private Transform playerTransform;
    // Start is called before the first frame update
    void Start()
    {
        gameManager = GameObject.FindWithTag("GameController").GetComponent<GameManager>();
    }

    // Update is called once per frame
    void Update()
    {
        // Pads to eight digits, so 42 shows as 00000042; longer scores are not cut.
        GetComponent<Text>().text = gameManager.GetScore().ToString().PadLeft(8, '0');
    }
}
