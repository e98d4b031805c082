/*
 * Builds a random level when LevelBuilder has no level at the current index. It places block
 * columns, a few enemies, one goal and loose blocks through the inherited AddItem, then enables
 * shifting, labels the quadrant "R" plus the level number and generates the point grid.
 */
using UnityEngine;

public class RandomMapScript : MapScript
{
    private MapScript mapScript;

    private int randomGridSize = 5;

    private int numberOfBlocks = 20;
    private int numberOfBlockLines = 10;
    private int numberOfEnemies = 4;

    /// <summary>
    /// Acts only when no authored level exists, the opposite case to MapScript.Start.
    /// </summary>
    public new void Start()
    {
        int level = gameManager.GetLevel();
        if (!levelBuilder.LevelExists(level))
        {
            AddRandomElements();
        }
    }

    protected void AddRandomElements()
    {
        AddRandomBlockLines();
        AddRandomEnemies();
        AddRandomGoals();
        AddRandomBlocks();

        gameManager.SetShifting(true);
        gameManager.SetQuadrant("R" + gameManager.GetLevel().ToString());

        points = new GameObject[randomGridSize * randomGridSize * randomGridSize];
        GenerateGrid();
    }

    private void AddRandomEnemies()
    {
        int x = 0;
        // The bound is redrawn on every check, so fewer than numberOfEnemies enemies are added.
        while (x < Random.Range(0, numberOfEnemies))
        {
            // Random.Range with ints excludes the upper bound, so each coordinate is 1 to 4 with
            // randomGridSize 5; row and column 0 never receive random items.
            Vector3 floatPos = new Vector3(Random.Range(1, randomGridSize), Random.Range(1, randomGridSize), Random.Range(1, randomGridSize));

            AddItem(enemy, floatPos);
            x++;
        }
    }

    private void AddRandomGoals()
    {
        int totalGoals = 1;
        int goalsAddedCount = 0;
        while (goalsAddedCount < totalGoals)
        {
            Vector3 floatPos = new Vector3(Random.Range(1, randomGridSize), Random.Range(1, randomGridSize), Random.Range(1, randomGridSize));
            // Retries new random cells until AddItem reports success, since an occupied cell is
            // skipped.
            if (AddItem(objective, floatPos))
            {
                goalsAddedCount++;
            }
        }
    }

    private void AddRandomBlockLines()
    {
        for (int x = 0; x < numberOfBlockLines; x++)
        {
            int dimOneLocation = Random.Range(1, randomGridSize);
            int dimTwoLocation = Random.Range(1, randomGridSize);
            for (int y = 0; y < randomGridSize; y++)
            {
                Vector3 floatPos = new Vector3(dimOneLocation, y, dimTwoLocation);
                // Columns are placed first, so the later enemies, goal and blocks are checked
                // against them by AddItem.
                AddItem(block, floatPos);
            }
        }
    }

    private void AddRandomBlocks()
    {
        for (int x = 0; x < numberOfBlocks; x++)
        {
            Vector3 floatPos = new Vector3(Random.Range(1, randomGridSize), Random.Range(1, randomGridSize), Random.Range(1, randomGridSize));

            AddItem(block, floatPos);
        }
    }
}
