/*
 * Spawns random words from a supplied list at a fixed interval while started, each riding from the
 * spawn point to the end point; stopping deletes every word parented under it.
 */
using System.Collections.Generic;
using System.Linq;
using VALBETIX.Utilities.General;
using UnityEngine;

public class WordConveyor : MonoBehaviour, IWordSpawnable
{
    [SerializeField] int spawnCount = 4;

    [SerializeField] Transform conveyorSpawnPoint;
    [SerializeField] Transform conveyorEndPoint;

    [SerializeField] WordController wordPrefab;

    [SerializeField] float minimumSpeed;
    [SerializeField] float maximumSpeed;
    const float CONVEYOR_SPEED_INCREASE = 1;

    List<Word> currentWordList;
    float spawnDelay, duration, lastSpawnTime;
    bool canSpawn;
    private void Update()
    {
        // The list must hold at least one word; the int overload of Random.Range excludes its
        // upper bound.
        if (lastSpawnTime + spawnDelay <= Time.time && canSpawn)
        {
            lastSpawnTime = Time.time;
            Spawn(currentWordList[Random.Range(0, currentWordList.Count)]);
        }
    }
    public void StartConveyor(int jokeCount, List<Word> word)
    {
        // With minimumSpeed 2 and maximumSpeed 6, joke count 3 gives a 5-second trip and a spawn
        // every 1.25 seconds, so about spawnCount words ride at once; from joke count 6 on the
        // trip stays at 2.
        duration = minimumSpeed + Mathf.Max(0, maximumSpeed - (CONVEYOR_SPEED_INCREASE * jokeCount));
        spawnDelay = duration / spawnCount;
        lastSpawnTime = Time.time;
        canSpawn = true;
        currentWordList = word;
    }
    public void StopConveyor()
    {
        canSpawn = false;
        foreach (WordController wordController in GetComponentsInChildren<WordController>().ToList())
        {
            wordController.Delete();
        }

    }

    private void Spawn(Word word)
    {
        WordController wordSpawn = Instantiate(wordPrefab, conveyorSpawnPoint.position, Quaternion.identity);
        wordSpawn.transform.SetParent(transform);
        wordSpawn.Initialise(word);
        wordSpawn.Move(conveyorEndPoint, duration);
    }

}
