/*
 * Spawns copies of a prefab at this object's position on a fixed timer. The spawn chance and the
 * cap both grow on every tick. Each copy is parented under the "Spawns" object, where CountPrefabs
 * counts it, and is pointed toward the player controller.
 */
using UnityEngine;

// Basic version where objects are randomly spawned

public class Spawner : MonoBehaviour
{
	public GameObject prefab;

	public float maxCount = 13.0f;
	public float spawnInterval;
	public float spawnChance;
	public double chanceGrowth;
    public float countGrowth;
    public float firstDelay = 1.0f;

	private Transform spawnsDir;

    void Start()
    {
        InvokeRepeating("TryToSpawn", firstDelay, spawnInterval);
        spawnsDir = GameObject.Find("Spawns").transform;
    }

    void TryToSpawn()
    {
        spawnChance += (float)chanceGrowth;
        maxCount += countGrowth;
        // spawnChance works as a percentage against a roll from 0 to 100. For example, 10 with
        // chanceGrowth 0.5 gives a 10.5% chance on the first tick.
        if ((CountPrefabs() < maxCount) && Random.Range(0, 100.0f) < spawnChance)
        {
            Transform transGO = Instantiate(prefab).transform;
            transGO.position = transform.position;
            transGO.SetParent(spawnsDir);
            if (transGO.GetComponent<GoodGuyAI>() != null)
                transGO.GetComponent<GoodGuyAI>().direction = DirToVillian();
            else
                MovementCtrl.RotateObj(transGO, DirToVillian());
        }
    }

    public int CountPrefabs()
	{
		int count = 0;
		for (int i = 0; i < spawnsDir.childCount; i++)
			if (spawnsDir.GetChild(i).name.Contains(prefab.name))
				count += 1;
		return count;
	}

	private int DirToVillian()
	{
        Vector3 targetPos = ScoreManager.controller.transform.position;
        // Gives 1 when the target is to the right or level, and -1 when it is to the left.
        return (int)Mathf.Sign(targetPos.x - transform.position.x);
    }
}
