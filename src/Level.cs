/*
 * Serializable data for one level, filled by JsonUtility from one JSON line in LevelBuilder and
 * read by MapScript to place items and set narrative, shifting and quadrant label.
 */
using UnityEngine;

[System.Serializable]
public class Level
{
    public string level;
    public int gridSize;
    public Narrative[] narrative;
    public bool enableShifting;
    public Vector3[] blocks;
    /// <summary>
    /// Each entry names an x and z; MapScript fills the whole y height there.
    /// </summary>
    public Vector2[] blockLines;
    public Vector3[] goals;
    public Vector3[] enemies;

    public Level(string level, int gridSize, Vector3[] blocks, Vector2[] blockLines, Vector3[] goals, Vector3[] enemies, Narrative[] narrative = null, bool enableShifting=true)
    {
        this.level = level;
        this.gridSize = gridSize;
        this.blocks = blocks;
        this.blockLines = blockLines;
        this.goals = goals;
        this.enemies = enemies;
        this.narrative = narrative;
        this.enableShifting = enableShifting;
    }
}
