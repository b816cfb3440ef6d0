using UnityEngine;

/// <summary>
/// Kept across scenes. Holds the map's opening panel (status) and the coin and diamond balances,
/// which live in PlayerPrefs.
/// </summary>
public class GamemanagerControll : MonoBehaviour
{
    public static GamemanagerControll instance;
    public int status;

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        else if (instance != this)
        {
            Destroy(this.gameObject);
        }
        DontDestroyOnLoad(gameObject);
    }

    public int getCoin()
    {
        return PlayerPrefs.GetInt("Coin");
    }

    public void setCoin(int value)
    {
        PlayerPrefs.SetInt("Coin", value);
    }

    public int getDiamon()
    {
        return PlayerPrefs.GetInt("Diamon");
    }

    public void setDiamon(int value)
    {
        PlayerPrefs.SetInt("Diamon", value);
    }
}
