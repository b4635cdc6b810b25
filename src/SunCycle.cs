using UnityEngine;

/// <summary>
/// Day and night follow each other, DayLength seconds each, while the game is active. Each new day
/// moves GameMaster's DateDay on by one.
/// </summary>
public class SunCycle : MonoBehaviour
{
    public static SunCycle instance { get; private set; }

    public bool IsDay = true;
    [SerializeField] float DayLength = 60;

    private float _Timer;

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
    private void Update()
    {
        if (GameMaster.instance.GameIsActive)
        {
            _Timer += Time.deltaTime;
            if (_Timer >= DayLength)
            {
                _Timer -= DayLength;
                IsDay = !IsDay;
                if (IsDay)
                {
                    GameMaster.instance.DateDay++;
                }
            }
        }
    }
}
