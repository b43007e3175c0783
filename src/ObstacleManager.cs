using UnityEngine;

public class ObstacleManager : MonoBehaviour
{
    GameObject currentObstacle;

    /// <summary>
    /// Only the most recent obstacle is remembered, so a second build before a destroy leaves the
    /// earlier one active.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        if(other.tag == "BuildObstacles")
        {
            // May return null when the drawn obstacle is already in use; then nothing is placed on
            // this crossing.
            GameObject pooledObstacle = ObstaclePooler.currentObstaclePooler.GetRandomObstacle();

            if(pooledObstacle != null)
            {
                currentObstacle = pooledObstacle;

                // Parenting to the track makes the obstacle rotate with it.
                pooledObstacle.transform.parent = UIManager.instance.Piste.transform;
                pooledObstacle.transform.position = transform.position;
                pooledObstacle.transform.rotation = transform.rotation;

                pooledObstacle.SetActive(true);
            }
        }
        else if (other.tag == "DestroyObstacles" && currentObstacle != null)
        {
            // Returned to the pooler box and deactivated so GetRandomObstacle can hand it out
            // again.
            currentObstacle.transform.position = ObstaclePooler.currentObstaclePooler.poolerBox.position;
            currentObstacle.transform.parent = ObstaclePooler.currentObstaclePooler.transform;
            currentObstacle.SetActive(false);
            // Forgotten once returned, so a later busy draw here cannot pull it back off the track
            // after the pool has handed it to another spawn point.
            currentObstacle = null;
        }
    }
}
