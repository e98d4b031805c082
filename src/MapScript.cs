/*
 * Builds and queries a cubic grid level. On Start it loads the current level from LevelBuilder,
 * spawns a point for every cell, places block columns, blocks, goals and enemies as children of
 * the map, then passes narrative, shifting flag and label to the GameManager. Placement and move
 * checks both use sphere-overlap lookups at grid cells, so objects already placed decide what
 * later items and moves may use.
 */
using UnityEngine;
using DimBoxes;

public class MapScript : MonoBehaviour
{
    [SerializeField]
    protected GameObject point;
    [SerializeField]
    protected GameObject block;
    [SerializeField]
    protected GameObject enemy;
    [SerializeField]
    protected GameObject objective;

    protected GameManager gameManager;
    protected LevelBuilder levelBuilder;
    [SerializeField]
    protected int gridSize = 3;
    protected GameObject[] points;

    protected void Awake()
    {
        // Both components come from one object named GameManager, set in Awake so they exist
        // before any Start uses them.
        gameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
        levelBuilder = GameObject.Find("GameManager").GetComponent<LevelBuilder>();
    }

    public void Start()
    {
        int level = gameManager.GetLevel();
        if (levelBuilder.LevelExists(level))
        {
            AddLevelElements(level);
        }
    }

    public void AddLevelElements(int level)
    {
        Level lvl = levelBuilder.GetLevel(level);
        // The serialized gridSize is overwritten here, so bounds checks and the grid follow the
        // level data.
        gridSize = lvl.gridSize;
        // One slot for each point of the cube.
        points = new GameObject[gridSize * gridSize * gridSize];
        GenerateGrid();

        // Order matters: AddItem skips cells already holding a Block or Finish, so block columns
        // take precedence over single blocks, and both over goals and enemies.
        AddBlockLines(lvl.blockLines);
        AddBlocks(lvl.blocks);
        AddGoals(lvl.goals);
        AddEnemies(lvl.enemies);

        gameManager.SetNarrative(lvl.narrative);
        gameManager.SetShifting(lvl.enableShifting);
        gameManager.SetQuadrant(lvl.level);
    }

    protected bool LevelExists(string level) { return false; }

    public int GetGridSize()
    {
        return this.gridSize;
    }

    public Vector3 GetRelativeMapPosition(Vector3 position)
    {
        Vector3 mapPos = this.GetComponent<Transform>().position;
        return mapPos + position;
    }

    public bool MapPositionOverlapsWithTags(Vector3 position, string[] tags)
    {
        Collider[] colliders = MapPositionOverlap(position);
        if (colliders.Length > 0)
        {
            for (int x = 0; x < colliders.Length; x++)
            {
                for (int y = 0; y < tags.Length; y++)
                {
                    if (colliders[x].gameObject.CompareTag(tags[y]))
                    {
                        return true;
                    }
                }
            }
        }
        return false;
    }

    public bool MoveIsValid(Vector3 newPosition)
    {
        if (PositionIsOutOfBounds(newPosition))
        {
            return false;
        }
        if (HasAnyBlockers(newPosition))
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Unlike MoveIsValid, only Block tags stop the player, so the player can enter a Finish cell
    /// and its trigger can fire.
    /// </summary>
    public bool PlayerMoveIsValid(Vector3 newPosition)
    {
        if (PositionIsOutOfBounds(newPosition))
        {
            return false;
        }
        if (HasAnyBlockers(newPosition, new string[]{ "Block" } ))
        {
            return false;
        }
        return true;
    }

    private bool PositionIsOutOfBounds(Vector3 position)
    {
        return DimensionIsOutOfBounds(position.x) ||
            DimensionIsOutOfBounds(position.y) ||
            DimensionIsOutOfBounds(position.z);
    }

    private bool DimensionIsOutOfBounds(float position)
    {
        if (position < 0)
        {
            return true;
        }
        // With gridSize 3 the valid range is 0 to 2 per axis; 2.5 or -0.1 is out.
        if (position > gridSize - 1)
        {
            return true;
        }
        return false;
    }

    public bool HasAnyBlockers(Vector3 position, string[] blockingTags)
    {
        return MapPositionOverlapsWithTags(position, blockingTags);
    }

    public bool HasAnyBlockers(Vector3 position)
    {
        string[] blockingTags = new string[] { "Block", "Finish" };
        return MapPositionOverlapsWithTags(position, blockingTags);
    }

    public Collider[] MapPositionOverlap(Vector3 position)
    {
        // Radius 0.5 around the cell centre in world space, so the map's position is added first.
        return Physics.OverlapSphere(this.transform.position + position, 0.5f);
    }

    protected void GenerateGrid()
    {
        for (int x = 0; x < gridSize; x++)
        {
            // One colour per x slice: hue 0 to 0.4, saturation 0.5 to 1, full brightness.
            Color32 lineColor = Random.ColorHSV(0.0f, 0.4f, 0.5f, 1.0f, 1.0f, 1.0f);
            for (int y = 0; y < gridSize; y++)
            {
                for (int z = 0; z < gridSize; z++)
                {
                    Vector3 pos = GetRelativeMapPosition(new Vector3(x, y, z));
                    // Flattens (x, y, z) into the array; for gridSize 3, (1, 2, 0) gives (3 + 2) *
                    // 3 + 0 = 15, and the last cell (2, 2, 2) gives 26.
                    int index = (x * gridSize + y) * gridSize + z;
                    points[index] = Instantiate(point, pos, Quaternion.identity);
                    points[index].transform.SetParent(gameObject.transform);
                    points[index].GetComponent<BoundBox>().lineColor = lineColor;
                }
            }
        }

        // The map is moved after the points are spawned; as they are its children they move with
        // it. Sizes 3 and below go to (0, 1, 1), size 4 to (0, 0.5, 0.5), larger sizes to the
        // origin.
        if (gridSize < 4)
        {
            this.GetComponent<Transform>().position = new Vector3(0, 1, 1);
        }
        else if (gridSize < 5)
        {
            this.GetComponent<Transform>().position = new Vector3(0, 0.5f, 0.5f);
        }
        else
        {
            this.GetComponent<Transform>().position = new Vector3(0, 0, 0);
        }
    }

    private void AddBlocks(Vector3[] blocks)
    {
        AddItems(block, blocks);
    }

    private void AddBlockLines(Vector2[] blockLines)
    {
        for (int x = 0; x < blockLines.Length; x++)
        {
            // The cast drops any fraction, and a block is tried at every y, forming a full-height
            // column.
            int dimOneLocation = (int)blockLines[x].x;
            int dimTwoLocation = (int)blockLines[x].y;
            for (int y = 0; y < gridSize; y++)
            {
                AddItem(block, new Vector3(dimOneLocation, y, dimTwoLocation));
            }
        }
    }

    private void AddEnemies(Vector3[] enemies)
    {
        AddItems(enemy, enemies);
    }

    private void AddGoals(Vector3[] goals)
    {
        AddItems(objective, goals);
    }

    private void AddItems(GameObject item, Vector3[] items)
    {
        if (items.Length == 0)
        {
            return;
        }
        for (int x = 0; x < items.Length; x++)
        {
            AddItem(item, items[x]);
        }
    }

    protected bool AddItem(GameObject item, Vector3 itemPosition)
    {
        // Returns whether the item was placed; a cell already holding a Block or Finish is left as
        // is, which callers can use to retry.
        if (!HasAnyBlockers(itemPosition))
        {
            itemPosition = GetRelativeMapPosition(itemPosition);
            GameObject newItem = Instantiate(item, itemPosition, Quaternion.identity);
            newItem.transform.SetParent(gameObject.transform);
            return true;
        }
        return false;
    }
}
