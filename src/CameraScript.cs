using UnityEngine;

/// <summary>
/// Turns the view a quarter about the map's vertical centre line for each Rotate, and maps the arrow
/// keys to grid moves for the quarter asked for last.
/// </summary>
public class CameraScript : MonoBehaviour
{
    [SerializeField]
    private float rotationSpeed = 180.0f;

    private MapScript mapScript;
    private float degreesToTurn = 0.0f;
    private int quarter = 0;

    // The grid step of the "right" arrow in quarters 0 to 3; "left" is the opposite.
    private Vector3[] rightSteps = { new Vector3(1, 0, 0), new Vector3(0, 0, -1), new Vector3(-1, 0, 0), new Vector3(0, 0, 1) };

    // Start is called before the first frame update
    void Start()
    {
        mapScript = GameObject.Find("Map").GetComponent<MapScript>();
    }

    // Update is called once per frame
    void Update()
    {
        if (!IsRotating())
        {
            return;
        }
        float step = Mathf.Min(rotationSpeed * Time.deltaTime, degreesToTurn);
        float centre = (mapScript.GetGridSize() - 1) / 2.0f;
        transform.RotateAround(mapScript.transform.position + new Vector3(centre, centre, centre), Vector3.up, step);
        degreesToTurn -= step;
    }

    /// <summary>
    /// Asks for a quarter turn more; turns asked for while turning add up.
    /// </summary>
    public void Rotate()
    {
        degreesToTurn += 90.0f;
        quarter = (quarter + 1) % 4;
    }

    public bool IsRotating()
    {
        return degreesToTurn > 0;
    }

    /// <summary>
    /// Up and down are +y and -y in every quarter; right and left turn with the view.
    /// </summary>
    public Vector3 TransposePosition(Vector3 position, Vector2 increment)
    {
        Vector3 right = rightSteps[quarter];
        return position + new Vector3(right.x * increment.x, increment.y, right.z * increment.x);
    }
}
