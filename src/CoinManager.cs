using UnityEngine;

public class CoinManager : MonoBehaviour
{
    GameObject currentCoin;

    /// <summary>
    /// The coins' twin of ObstacleManager: the same trigger zones place a pooled coin, super coin
    /// or empty slot on the track here and return it to the pool.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        if(other.tag == "BuildObstacles")
        {
            // May return null when the drawn coin is already in use.
            GameObject pooledCoin = CoinPooler.currentCoinPooler.GetRandomCoin();

            if(pooledCoin != null)
            {
                currentCoin = pooledCoin;

                // Carried by this spawn point, which turns with the track, so that a coin touched and
                // handed to another spawn point is no longer this one's to return.
                pooledCoin.transform.parent = transform;
                pooledCoin.transform.position = transform.position;
                pooledCoin.transform.rotation = transform.rotation;

                pooledCoin.SetActive(true);
            }
        }
        else if (other.tag == "DestroyObstacles" && currentCoin != null && currentCoin.transform.parent == transform)
        {
            currentCoin.transform.position = CoinPooler.currentCoinPooler.poolerBox.position;
            currentCoin.transform.parent = CoinPooler.currentCoinPooler.transform;
            currentCoin.SetActive(false);
            currentCoin = null;
        }
    }
}
