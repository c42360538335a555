/*
 * Toggles a pause overlay with Escape and switches between its exit, save and load panels. While
 * the overlay is closed, Update resets it every frame to the exit panel with save and load hidden,
 * so reopening starts there.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class escButtons : MonoBehaviour
{
    public bool hitEscape = false;
    public GameObject exitObject;
    public GameObject exitMenu;
    public GameObject saveMenu;
    public GameObject loadMenu;
    public loadData load;
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            hitEscape = !hitEscape;
        }
        if (hitEscape == true)
        {
            exitObject.SetActive(true);
        }
         else
        {
            exitObject.SetActive (false);
            exitMenu.SetActive(true);
            saveMenu.SetActive(false);
            loadMenu.SetActive(false);
        }
    }
    /// <summary>
    /// Clears the flag, and Update hides the overlay on the next frame.
    /// </summary>
    public void Resume()
    {
        hitEscape = false;
    }
    public void MainMenu()
    {
        SceneManager.LoadScene("Main Menu");
    }
    public void Back()
    {
        loadMenu.SetActive(false);
        saveMenu.SetActive(false);
        exitMenu.SetActive(true);
    }
    public void Save()
    {
        saveMenu.SetActive(true);
        exitMenu.SetActive(false);
    }
    public void Load()
    {
        // Rebuilds the save list from disk before showing it, so saves written this session
        // appear.
        load.DisplaySaveFiles();
        loadMenu.SetActive(true);
        exitMenu.SetActive(false);
    }
    public void Exit()
    {
        Application.Quit();
    }
}
