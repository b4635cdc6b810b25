/*
 * Makes a TextMeshPro label drift upward with random sideways jitter while it fades, and destroys
 * it after five seconds.
 */
using UnityEngine;

public class DestructionTimer : MonoBehaviour
{
    [HideInInspector] public float AlarmTimer = 5;

    private void Start()
    {
        InvokeRepeating(nameof(Timer), 0, 0.5f);
    }
    private void Update()
    {
        transform.position = Vector3.MoveTowards(transform.position, new Vector3(transform.position.x + Random.Range(-1f, 1f), transform.position.y + 0.5f, transform.position.z), 1.5f * Time.deltaTime);
    }
    public void Timer()
    {
        // The first tick fires at time 0, so the alpha is 0.9 at once, and the tenth tick, at 4.5
        // seconds, reaches 0.
        AlarmTimer -= 0.5f;
        GetComponent<TMPro.TextMeshProUGUI>().color = new Color(1, 1, 1, AlarmTimer / 5);
        if (AlarmTimer <= 0)
        {
            Destroy(gameObject);
        }
    }
}
