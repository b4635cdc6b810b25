/*
 * Component whose Start and Update are both empty.
 */
using UnityEngine;

public class ItemSpawner : MonoBehaviour
{
    private void Start()
    {

    }
    private void Update()
    {
        
    }
}
