/*
 * Builds a pool of disabled coin objects at load time and hands out a random one on request. Awake
 * publishes this pooler through the static currentCoinPooler, then creates coinsAmount copies of
 * every regular prefab, superCoinsAmount copies of every super prefab and emptyCoinsAmount empty
 * coins. GetRandomCoin picks one pooled coin at random and leaves activating it to the caller.
 */
using System.Collections.Generic;
using UnityEngine;

public class CoinPooler : MonoBehaviour
{
    public GameObject[] coinsPrefabs;
    public GameObject[] superCoinsPrefabs;
    public GameObject emptyCoinPrefab;

    public Transform poolerBox;

    public int coinsAmount;
    public int superCoinsAmount;
    public int emptyCoinsAmount;

    List<GameObject> coins;

    public static CoinPooler currentCoinPooler;

    private void Awake()
    {
        currentCoinPooler = this;

        coins = new List<GameObject>();

        // Counts multiply by prefab count: with coinsAmount 3 and two regular prefabs, six regular
        // coins are created.
        for (int a = 0; a < coinsAmount; a++)
        {
            foreach(GameObject coin in coinsPrefabs)
            {
                GameObject obj = Instantiate(coin, poolerBox);
                obj.SetActive(false);
                // Each coin is created under poolerBox and then reparented here, so the whole pool
                // ends up as children of this object.
                obj.transform.parent = transform;
                coins.Add(obj);
            }
        }

        for (int a = 0; a < superCoinsAmount; a++)
        {
            foreach (GameObject coin in superCoinsPrefabs)
            {
                GameObject obj = Instantiate(coin, poolerBox);
                obj.SetActive(false);
                obj.transform.parent = transform;
                coins.Add(obj);
            }
        }

        for(int a = 0; a < emptyCoinsAmount; a++)
        {
            
                GameObject obj = Instantiate(emptyCoinPrefab, poolerBox);
                obj.SetActive(false);
                obj.transform.parent = transform;
                coins.Add(obj);
                         
        }

    }

    public GameObject GetRandomCoin()
    {
        // The int overload of Random.Range excludes the maximum, so every index from 0 to Count -
        // 1 can be picked.
        GameObject randomCoin = coins[Random.Range(0, coins.Count)];

        // Only one pick is made: an already active coin gives null rather than a retry, so callers
        // must handle null.
        if (randomCoin.activeSelf)
        {
            return null;
        }

        return randomCoin;
    }


}
