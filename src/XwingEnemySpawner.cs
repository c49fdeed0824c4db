/*
 * Keeps up to enemyCount objects tagged Tag in the scene by spawning a prefab from EnemyNormal
 * near this transform, at most once every timeSpawn seconds. Spawning waits for a shared start
 * delay in GameManager to count down once per second. Enemy_Select picks the next prefab index at
 * start and after each spawn.
 */
using UnityEngine;
using UnityEngine.UI;

public class XwingEnemySpawner : MonoBehaviour
{
    public float timeSpawn = 3;
    public int enemyCount = 10;
    public int radius = 10;
    public string Tag = "Enemy";
    public string Type = "Enemy";
    public GameObject[] EnemyNormal;

   private float lastSpawnTime;
   private int indexSpawn=0;

    // Start is called before the first frame update
    void Start()
    {
        Enemy_Select();
        lastSpawnTime = Time.time;

        Debug.Log("Delay=" + GameManager.star_attack_delay);

        if (GameManager.star_attack_delay > 0)
        {
            // Each spawner that starts with a positive delay runs its own countdown on the same
            // static counter.
            Invoke("Delay_Loop", 1);
        }
        
    }

    private void Delay_Loop()
    {
        GameManager.star_attack_delay--;
        if (GameManager.star_attack_delay > 0)
        {
            Invoke("Delay_Loop", 1);
        }

        Debug.Log("Delay=" + GameManager.star_attack_delay);
    }


    void Update()
    {
        if (GameUI.victory)
            return;

        if (GameManager.star_attack_delay > 0)
            return;

        // After a tower failure, spawning stops unless the player is inside the death star.
        if (GameManager.fail_type == GameManager.FAIL_TOWER && !GameManager.inTheDeathStar)
            return;

        // The count covers every object with Tag in the scene, not only those this spawner made.
        GameObject[] enemies = GameObject.FindGameObjectsWithTag(Tag);

        if (enemies.Length < enemyCount && Time.time > lastSpawnTime + timeSpawn)
        {
            lastSpawnTime = Time.time;
            GameObject enemy;

            if (GameManager.inTheDeathStar)
            {
                // Inside the death star, enemies appear 100 to 149 units above, with little
                // sideways spread, since integer Random.Range excludes its maximum.
                enemy = Instantiate(EnemyNormal[indexSpawn], transform.position + new Vector3(Random.Range(-5, 5), Random.Range(100, 150), Random.Range(-radius, radius)), Quaternion.identity);
            }
            else
            {
                enemy = Instantiate(EnemyNormal[indexSpawn], transform.position + new Vector3(Random.Range(-radius, radius), Random.Range(-radius, radius), Random.Range(-radius, radius)), Quaternion.identity);
            }

            // Tagging the spawned enemy makes it count toward the enemyCount limit.
            enemy.tag = Tag;

            Enemy_Select();
        }
    }

    void Enemy_Select()
    {
        // Level 1 always uses prefab 0; enemy types 1 to 3 pick fixed indices; otherwise the pick
        // is random, and below maxlevel the last prefab is excluded, so five prefabs give 0 to 3,
        // or 0 to 4 at maxlevel.
        if (MenuStart.game_lv == 1 )
        {
            indexSpawn = 0;
            return;
        }

        if (GameManager.enemy_type == 1)
        {
            indexSpawn = 1;
        }
        else if (GameManager.enemy_type == 2)
        {
            indexSpawn = 2;
        }
        else if (GameManager.enemy_type == 3)
        {
            indexSpawn = 3;
        }
        else
        {
            if(MenuStart.game_lv >= MenuStart.maxlevel)
                indexSpawn = Random.Range(0, EnemyNormal.Length);
            else
                indexSpawn = Random.Range(0, EnemyNormal.Length-1);
        }
        
        
    }
}
