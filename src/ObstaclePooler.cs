/*
 * Builds a pool of inactive obstacle copies at startup and hands out a random one, or null when
 * that copy is already in use.
 */
using System.Collections.Generic;
using UnityEngine;

public class ObstaclePooler : MonoBehaviour
{
    public GameObject[] obstaclesPrefabs;
    public Transform poolerBox;
    public int poolingAmount;
    public static ObstaclePooler currentObstaclePooler;

    public List<GameObject> obstacles;
    

    private void Awake()
    {
        currentObstaclePooler = this;

        // Each pass adds one copy per prefab, so 3 passes over 4 prefabs give 12 pooled obstacles.
        for (int i = 0; i < poolingAmount; i++)
        {
            foreach (GameObject prefab in obstaclesPrefabs)
            {
                GameObject obstacle = Instantiate(prefab, poolerBox);
                obstacle.transform.parent = transform;
                obstacle.SetActive(false);

                obstacles.Add(obstacle);
            }
        }
    }

    public GameObject GetRandomObstacle()
    {
        GameObject obstacle = obstacles[Random.Range(0, obstacles.Count)];

        // Only one draw is made, with no retry for a free copy. An empty list makes the index
        // throw.
        if (obstacle.activeSelf)
        {
            return null;
        }

        return obstacle;
    }
}
