using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Keeps the level, score and quadrant across scene loads and moves the game between its scenes.
/// </summary>
public class GameManager : MonoBehaviour
{
    private int level = 0;
    private int score = 0;
    private string quadrant = "";
    private bool shifting = false;

    private void Awake()
    {
        DontDestroyOnLoad(gameObject);
    }

    /// <summary>
    /// Counts from 0, the line number in LevelBuilder's data.
    /// </summary>
    public int GetLevel()
    {
        return level;
    }

    public void SetQuadrant(string quadrant)
    {
        this.quadrant = quadrant;
    }

    public string GetQuadrant()
    {
        return quadrant;
    }

    public void SetShifting(bool shifting)
    {
        this.shifting = shifting;
    }

    public int GetScore()
    {
        return score;
    }

    /// <summary>
    /// Called after each player move; on a shifting level the view turns a quarter.
    /// </summary>
    public void TelegraphMove()
    {
        if (shifting)
        {
            GameObject.FindGameObjectWithTag("MainCamera").GetComponent<CameraScript>().Rotate();
        }
    }

    /// <summary>
    /// Stops a narrative still playing, then plays the new one; null plays nothing.
    /// </summary>
    public void SetNarrative(Narrative[] narrative)
    {
        StopAllCoroutines();
        if (narrative != null)
        {
            StartCoroutine(PlayNarrative(narrative));
        }
    }

    private IEnumerator PlayNarrative(Narrative[] narrative)
    {
        UITypewriter story = GameObject.Find("Story").GetComponent<UITypewriter>();
        UIImage image = GameObject.Find("Image").GetComponent<UIImage>();
        foreach (Narrative line in narrative)
        {
            story.ChangeStory(line.script);
            image.ChangeImage(line.image);
            yield return new WaitForSeconds(line.delay);
        }
    }

    public void LevelComplete()
    {
        score += 100;
        level++;
        LoadScene("Game");
    }

    public void YouDied()
    {
        LoadScene("GameOver");
    }

    public void RestartLevel()
    {
        LoadScene("Game");
    }

    public void NewGame()
    {
        level = 0;
        score = 0;
        LoadScene("Game");
    }

    /// <summary>
    /// The narrative stops first, so no line types into a screen that is gone.
    /// </summary>
    private void LoadScene(string scene)
    {
        StopAllCoroutines();
        SceneManager.LoadScene(scene);
    }
}
