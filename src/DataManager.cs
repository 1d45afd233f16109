/*
 * Keeps one game state with its player data in memory, reached through static calls, and stores it
 * as serialized XML in a file under the persistent data path. Awake must run first, because it
 * sets the instance and a fresh default state. Start then loads the file before starting the game.
 */
using UnityEngine;

public class GameData
{
    public string key;
    public PlayerData playerData;

    public GameData()
    {
        playerData = new PlayerData();
    }
}

public class DataManager : MonoBehaviour {
    private GameData gameData;
    private static DataManager instance;
    
    private string dataFileName = "GameData.s";
    private XmlSaver xs = new XmlSaver();

    void Awake()
    {
        instance = this;
        gameData = new GameData();
        gameData.key = "test";
    }
    void Start()
    {
        Load();
        PanelInit.StartGame();
    }

    public static void SaveData()
    {
        instance.Save();
    }
    public static PlayerData GetData()
    {
        return instance.gameData.playerData;
    }

    private void Save()
    {
        string filePath = GetDataPath() + "/" + dataFileName;
        string str = xs.SerializeObject(gameData, typeof(GameData));
        xs.CreateXML(filePath, str);

    }
    private void Load()
    {
        string filePath = GetDataPath() + "/" + dataFileName;
        if (xs.hasFile(filePath))
        {
            string str = xs.LoadXML(filePath);
            GameData data = xs.DeserializeObject(str, typeof(GameData)) as GameData;
            // A loaded file replaces the defaults only when its key matches the key set in Awake;
            // otherwise the defaults stay in use.
            if (data.key == gameData.key)
            {
                gameData = data;
            }
        }
        else
        {
            // When there is no file yet, the defaults are written so the next load finds one.
            if (gameData != null)
            {
                Save();
            }
        }
    }
    private static string GetDataPath()
    {
        return Application.persistentDataPath + "/";
    }
}
