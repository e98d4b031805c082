/*
 * Serializable narrative entry: text, delay and a 1-based image number defaulting to 1.
 */
using UnityEngine;

[System.Serializable]
public class Narrative
{
    public string script;
    public float delay;
    public int image = 1;
}
