using UnityEngine;

/// <summary>
/// Spawns enemies repeatedly while it is day. At nightfall it stops and destroys every enemy it
/// spawned.
/// </summary>
public class EnemySpawner : MonoBehaviour
{
    public GameObject EnemyPrefab;
    public bool CanSpawn;
    public GameObject BeingsTab;

    private GameObject[] _EnemyList;
    private void Update()
    {
        if (GameMaster.instance.GameIsActive)
        {
            // CanSpawn records which phase was last handled, so each day/night switch runs only
            // once.
            if (CanSpawn == true && SunCycle.instance.IsDay == false)
            {
                CanSpawn = false;
                CancelInvoke(nameof(SpawnEnemy));
                if (_EnemyList != null)
                {
                    for (int i = 0; i < _EnemyList.Length; i++)
                    {
                        // Only enemies spawned by this spawner are destroyed.
                        Destroy(_EnemyList[i].gameObject);
                    }
                    _EnemyList = null;
                }
            }
            else if (CanSpawn == false && SunCycle.instance.IsDay == true)
            {

                // Spawns get faster each day. Day 1 gives 9.5 s and day 10 gives 0.5 s. From day
                // 11 on, the last value stays.
                if (GameMaster.instance.DateDay < 11)
                {
                    SpawningTimer = 10.5f - GameMaster.instance.DateDay;
                }
                CanSpawn = true;
                // A delay of 0 spawns one enemy at once when day starts.
                InvokeRepeating("SpawnEnemy", 0, SpawningTimer);
            }
        }
    }
    public float SpawningTimer = 10f;
    void SpawnEnemy()
    {
        GameObject[] newEnemyList;

        // Create a new array to hold the elements of the original array and the new element
        if (_EnemyList != null)
        {
            newEnemyList = new GameObject[_EnemyList.Length + 1];
        }
        else
        {
            newEnemyList = new GameObject[1];
        }

        // Copy the elements of the original array to the new array
        for (int i = 0; i < newEnemyList.Length - 1; i++)
        {
            newEnemyList[i] = _EnemyList[i];
        }

        // Add the new element to the end of the new array
        newEnemyList[newEnemyList.Length - 1] = Instantiate(EnemyPrefab, transform.position + new Vector3(0, 0, 10), new Quaternion(), BeingsTab.transform);

        // Update the original array to point to the new array
        _EnemyList = newEnemyList;
    }
}
