/*
 * Main menu buttons: they switch between the main, new game and load panels, quit, or start one of
 * five maps by loading its scene by name.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class menuButtons : MonoBehaviour
{
    public GameObject newGamePanel;
    public GameObject loadGamePanel;
    public GameObject mainMenuPanel;
    public void Exit()
    {
        Application.Quit();
    }
    public void Back()
    {
        mainMenuPanel.SetActive(true);
        newGamePanel.SetActive(false);
        loadGamePanel.SetActive(false);
    }
    public void loadGames()
    {
        mainMenuPanel.SetActive(false);
        loadGamePanel.SetActive(true);
    }
    public void newGame()
    {
        newGamePanel.SetActive(true);
        mainMenuPanel.SetActive(false);
    }
    /// <summary>
    /// Each name must match a scene included in the build. saveData later stores the active scene's
    /// name as a save's map.
    /// </summary>
    public void loadMedi()
    {
        SceneManager.LoadScene("Mediterranean");
    }
    public void loadBrit()
    {
        SceneManager.LoadScene("British Isles");
    }
    public void loadCar()
    {
        SceneManager.LoadScene("Caribbean");
    }
    public void loadAsia()
    {
        SceneManager.LoadScene("Asia");
    }
    public void loadMidE()
    {
        SceneManager.LoadScene("Middle East");
    }
}
