/*
 * Lists the .json saves in Application.persistentDataPath as buttons and loads the one clicked.
 * DisplaySaveFiles empties the panel, then makes one button per file name. A click reads that
 * file, parses it into GameSaveData, stores it in the static GameManager.loadedGameData and loads
 * the scene named by its map field.
 */
using System.Collections.Generic;
using UnityEngine;
using System.IO;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class loadData : MonoBehaviour
{
    public Transform loadPanel;
    public GameObject loadButton;
    private string saveDirectory;
    private string fileExtension = ".json";

    private void Awake()
    {
        // The directory has to be set before the first listing, because GetSaveFiles and LoadGame
        // build their paths from it.
        saveDirectory = Application.persistentDataPath;
        DisplaySaveFiles();
    }

    public void DisplaySaveFiles()
    {
        // Emptying the panel first keeps repeated calls from stacking duplicate buttons.
        ClearSaveFileList();
        List<string> files = GetSaveFiles();

        foreach (var fileName in files)
        {
            GameObject fileItem = Instantiate(loadButton, loadPanel);
            Text fileText = fileItem.GetComponentInChildren<Text>();
            fileText.text = fileName;

            Button loadButtonComponent = fileItem.GetComponent<Button>();
            // Each foreach pass has its own fileName variable, so every button loads its own file.
            loadButtonComponent.onClick.AddListener(() => LoadSelectedFile(fileName));
        }
    }

    private void ClearSaveFileList()
    {
        foreach (Transform child in loadPanel)
        {
            Destroy(child.gameObject);
        }
    }

    public List<string> GetSaveFiles()
    {
        List<string> saveFiles = new List<string>();
        if (Directory.Exists(saveDirectory))
        {
            var files = Directory.GetFiles(saveDirectory, "*" + fileExtension);
            foreach (var file in files)
            {
                saveFiles.Add(Path.GetFileNameWithoutExtension(file));
            }
        }
        return saveFiles;
    }

    private void LoadSelectedFile(string fileName)
    {
        GameSaveData loadedData = LoadGame(fileName);
        if (loadedData != null)
        {
            // A static field outlives the scene change, which carries the data into the scene
            // loaded next.
            GameManager.loadedGameData = loadedData;
            SceneManager.LoadScene(loadedData.map);
        }
    }

    /// <summary>
    /// Expects a name without the extension, which is added here. An absent file logs a warning and
    /// returns null, and LoadSelectedFile then does nothing.
    /// </summary>
    public GameSaveData LoadGame(string fileName)
    {
        string path = Path.Combine(saveDirectory, fileName + fileExtension);
        if (File.Exists(path))
        {
            string json = File.ReadAllText(path);
            var loadedData = JsonUtility.FromJson<GameSaveData>(json);
            Debug.Log("Game loaded successfully: " + fileName);
            return loadedData;
        }
        else
        {
            Debug.LogWarning("Save file not found: " + fileName);
            return null;
        }
    }
}
