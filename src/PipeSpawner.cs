/*
 * After StartSpawning is called, spawns a random pipe prefab at a random listed height on a
 * repeating timer until GameOver cancels it.
 */
using UnityEngine;

public class PipeSpawner : MonoBehaviour
{

    public GameObject[] pipe;
    public float spawnTime = 5f;
    public float spawnDelay = 3;
    public float[] heights;
    
    // Use this for initialization
    void Start()
    {
        
    }

    public void StartSpawning()
    {
        InvokeRepeating("Spawn", spawnDelay, spawnTime);
    }

    void Spawn()
    {
        int heightIndex = Random.Range(0, heights.Length);

        Vector2 spawnPosition = new Vector2(transform.position.x, heights[heightIndex]);
        // Int Random.Range excludes 3, so the index is 0 to 2, and pipe needs at least three
        // entries.
        Instantiate(pipe[Random.Range(0,3)],spawnPosition,transform.rotation);

    }
    public void GameOver()
    {
        CancelInvoke("Spawn");
    }
}
