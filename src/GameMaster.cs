using UnityEngine;

/// <summary>
/// Holds what the scenes share: whether the game runs, the day, and both players' names, levels,
/// experience, free points, stats and looks. Starts with a new game's values.
/// </summary>
public class GameMaster : MonoBehaviour
{
    public static GameMaster instance { get; private set; }

    public bool GameIsActive = true;
    public int DateDay = 1;

    public string Player1Name = "Player 1";
    public int Player1Level = 1;
    // A float, so that experience / (level × 10) fills the creator's 0-1 slider.
    public float Player1Expirience = 0;
    public int Player1FreePoints = 5;
    public int[] Player1Stats = new int[5]; //Same order as CharacterCreationManager's stats
    public int[] Player1Skin = new int[6]; //Same order as CharacterCreationManager's looks

    public string Player2Name = "Player 2";
    public int Player2Level = 1;
    public float Player2Expirience = 0;
    public int Player2FreePoints = 5;
    public int[] Player2Stats = new int[5];
    public int[] Player2Skin = new int[6];

    private void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        else
        {
            Destroy(gameObject);
        }
    }
}
