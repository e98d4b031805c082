using UnityEngine;
using SimpleJSON;

public class LevelBuilder : MonoBehaviour
{
    [SerializeField]
    private TextAsset levelData;
    private Level[] levels = new Level[100];

    // Start is called before the first frame update
    void Start()
    {
        // One level per line; line index is the level number. More than 100 lines overflow the
        // fixed array.
        string[] lines = levelData.text.Split('\n');
        for (int x = 0; x < lines.Length; x++)
        {
            levels[x] = JsonUtility.FromJson<Level>(lines[x]);
        }
    }

    public bool LevelExists(int level)
    {
        // No level is held past the end of the array.
        return level < levels.Length && !(levels[level] == null);
    }

    public Level GetLevel(int level)
    {
        return levels[level];
    }

    private Level[] GetLevels()
    {
        return this.levels;
    }
}
