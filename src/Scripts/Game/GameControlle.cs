/*
 * Spawns copies of hazard in endless waves from a coroutine started in Start. After startWait
 * seconds, each wave places hazardCount copies at a random x within ±spawnValues.x, at height
 * spawnValues.y and z 0. It then waits waveWait seconds before the next wave.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GameControlle : MonoBehaviour
{
    public GameObject hazard;
    public Vector3 spawnValues;
    public int hazardCount;
    public float spawnWave;
    public float startWait;
    public float waveWait;
    
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(SpawnWaves());
    }

   IEnumerator SpawnWaves()
    {
        yield return new WaitForSeconds(startWait);
       while (true)
        {
            for (int i = 0; i < hazardCount; i++)
            {
                Vector3 spawnPosition = new Vector3(Random.Range(-spawnValues.x, spawnValues.x), spawnValues.y);
                Quaternion spawnRotation = Quaternion.identity;
                Instantiate(hazard, spawnPosition, spawnRotation);
                // The gap between spawns is a random 0.5 to spawnWave seconds. WaitForSeconds uses
                // scaled time, so spawning stops while timeScale is 0. For example, hazardCount 3
                // and spawnWave 1 give three spawns 0.5 to 1 s apart.
                yield return new WaitForSeconds(Random.Range(0.5f, spawnWave));
            }
            yield return new WaitForSeconds(waveWait);
        }
    }
}
