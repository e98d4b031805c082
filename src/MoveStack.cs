using UnityEngine;

/// <summary>
/// Has no behaviour; the methods are empty.
/// </summary>
public class MoveStack : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
