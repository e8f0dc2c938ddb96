/*
 * Spawns the player and enemies once at scene start for the level number saved in player
 * preferences. Start reads that number and, for the matching case, instantiates the Player prefab
 * at that level's spawn transform. It then switches on objects from LevelsZombieActive and
 * instantiates zombie prefabs at chosen points from that level's ZombiLevel array. The inspector
 * must fill every transform and array entry the chosen case reads, or accessing it throws.
 */
using UnityEngine;

public class LevelManager : MonoBehaviour {
    /// <summary>
    /// Player spawn point for level 1. The fields PlayerPositionLevl1 to PlayerPositionLevl10 map
    /// one-to-one to saved values 1 to 10, and only the current level's field is read.
    /// </summary>
    public Transform PlayerPositionLevl1;
    public Transform PlayerPositionLevl2;
    public Transform PlayerPositionLevl3;
    public Transform PlayerPositionLevl4;
    public Transform PlayerPositionLevl5;
    public Transform PlayerPositionLevl6;
    public Transform PlayerPositionLevl7;
    public Transform PlayerPositionLevl8;
    public Transform PlayerPositionLevl9;
    public Transform PlayerPositionLevl10;
    public Transform[] ZombiPositionLevel;
    /// <summary>
    /// Zombie spawn points for each level. Each level reads only selected indices, so an array must
    /// be one longer than its highest used index; for example, ZombiLevel9 needs 9 entries because
    /// index 8 is read.
    /// </summary>
    public Transform[] ZombiLevel1, ZombiLevel2, ZombiLevel3, ZombiLevel4, ZombiLevel5, ZombiLevel6, ZombiLevel7, ZombiLevel8, ZombiLevel9, ZombiLevel10;
    public GameObject Player;

    private int AfterEnemyInstantiate;
    /// <summary>
    /// Every spawn picks index 0 or 1, so at least two prefabs are needed, and any further entries
    /// are never chosen.
    /// </summary>
    public GameObject[] Zombie;
    /// <summary>
    /// Objects switched on per level. Indices 0 to 3 are read, so four entries are needed, and some
    /// levels enable several at once.
    /// </summary>
    public GameObject[] LevelsZombieActive;
    int assignLevel;
    void Start() {
        // A missing key yields 0, and 0 or any value above 10 matches no branch, so nothing is
        // spawned.
        assignLevel = PlayerPrefs.GetInt("SceneLevel1");
        if (assignLevel == 1) {
            // Level 1 is the only case that copies the spawn point's rotation and the only one
            // that instantiates no zombie prefab.
            Instantiate(Player, PlayerPositionLevl1.position, PlayerPositionLevl1.rotation);
            LevelsZombieActive[0].SetActive(true);
        }
        if (assignLevel == 2) {
            Instantiate(Player, PlayerPositionLevl2.position, Quaternion.identity);
            LevelsZombieActive[1].SetActive(true);
            // Random.Range with integer bounds excludes the upper bound, so each spawn
            // independently gets 0 or 1.
            Instantiate(Zombie[Random.Range(0, 2)], ZombiLevel2[0].position, Quaternion.identity);
        }
        if (assignLevel == 3) {
            Instantiate(Player, PlayerPositionLevl3.position, Quaternion.identity);
            LevelsZombieActive[2].SetActive(true);
            // Level 3 reads indices 0, 1 and 3, so ZombiLevel3 needs at least four entries even
            // though three zombies spawn.
            Instantiate(Zombie[Random.Range(0, 2)], ZombiLevel3[0].position, Quaternion.identity);
            Instantiate(Zombie[Random.Range(0, 2)], ZombiLevel3[1].position, Quaternion.identity);
            Instantiate(Zombie[Random.Range(0, 2)], ZombiLevel3[3].position, Quaternion.identity);
        }
        // Levels 4 and 5 enable no LevelsZombieActive object and only spawn zombies, five and six
        // of them.
        if (assignLevel == 4) {
            Instantiate(Player, PlayerPositionLevl4.position, Quaternion.identity);
            Instantiate(Zombie[Random.Range(0, 2)], ZombiLevel4[0].position, Quaternion.identity);
            Instantiate(Zombie[Random.Range(0, 2)], ZombiLevel4[1].position, Quaternion.identity);
            Instantiate(Zombie[Random.Range(0, 2)], ZombiLevel4[2].position, Quaternion.identity);
            Instantiate(Zombie[Random.Range(0, 2)], ZombiLevel4[3].position, Quaternion.identity);
            Instantiate(Zombie[Random.Range(0, 2)], ZombiLevel4[4].position, Quaternion.identity);
        }
        if (assignLevel == 5) {
            Instantiate(Player, PlayerPositionLevl5.position, Quaternion.identity);
            Instantiate(Zombie[Random.Range(0, 2)], ZombiLevel5[0].position, Quaternion.identity);
            Instantiate(Zombie[Random.Range(0, 2)], ZombiLevel5[1].position, Quaternion.identity);
            Instantiate(Zombie[Random.Range(0, 2)], ZombiLevel5[2].position, Quaternion.identity);
            Instantiate(Zombie[Random.Range(0, 2)], ZombiLevel5[3].position, Quaternion.identity);
            Instantiate(Zombie[Random.Range(0, 2)], ZombiLevel5[4].position, Quaternion.identity);
            Instantiate(Zombie[Random.Range(0, 2)], ZombiLevel5[5].position, Quaternion.identity);
        }
        if (assignLevel == 6) {
            Instantiate(Player, PlayerPositionLevl6.position, Quaternion.identity);
            LevelsZombieActive[3].SetActive(true);
            Instantiate(Zombie[Random.Range(0, 2)], ZombiLevel6[0].position, Quaternion.identity);
            Instantiate(Zombie[Random.Range(0, 2)], ZombiLevel6[1].position, Quaternion.identity);
            Instantiate(Zombie[Random.Range(0, 2)], ZombiLevel6[4].position, Quaternion.identity);
            Instantiate(Zombie[Random.Range(0, 2)], ZombiLevel6[5].position, Quaternion.identity);
            Instantiate(Zombie[Random.Range(0, 2)], ZombiLevel6[6].position, Quaternion.identity);
        }
        if (assignLevel == 7) {
            Instantiate(Player, PlayerPositionLevl7.position, Quaternion.identity);
            // Level 7 enables objects 1 and 2 and spawns five zombies at indices 0, 1, 4, 5 and 7,
            // so ZombiLevel7 needs eight entries.
            LevelsZombieActive[1].SetActive(true);
            LevelsZombieActive[2].SetActive(true);
            Instantiate(Zombie[Random.Range(0, 2)], ZombiLevel7[0].position, Quaternion.identity);
            Instantiate(Zombie[Random.Range(0, 2)], ZombiLevel7[1].position, Quaternion.identity);
            Instantiate(Zombie[Random.Range(0, 2)], ZombiLevel7[4].position, Quaternion.identity);
            Instantiate(Zombie[Random.Range(0, 2)], ZombiLevel7[5].position, Quaternion.identity);
            Instantiate(Zombie[Random.Range(0, 2)], ZombiLevel7[7].position, Quaternion.identity);
        }
        if (assignLevel == 8) {
            Instantiate(Player, PlayerPositionLevl8.position, Quaternion.identity);
            LevelsZombieActive[0].SetActive(true);
            LevelsZombieActive[3].SetActive(true);
            Instantiate(Zombie[Random.Range(0, 2)], ZombiLevel8[1].position, Quaternion.identity);
            Instantiate(Zombie[Random.Range(0, 2)], ZombiLevel8[2].position, Quaternion.identity);
            Instantiate(Zombie[Random.Range(0, 2)], ZombiLevel8[4].position, Quaternion.identity);
            Instantiate(Zombie[Random.Range(0, 2)], ZombiLevel8[5].position, Quaternion.identity);
            Instantiate(Zombie[Random.Range(0, 2)], ZombiLevel8[6].position, Quaternion.identity);
        }
        if (assignLevel == 9) {
            Instantiate(Player, PlayerPositionLevl9.position, Quaternion.identity);
            LevelsZombieActive[1].SetActive(true);
            LevelsZombieActive[2].SetActive(true);
            LevelsZombieActive[3].SetActive(true);
            Instantiate(Zombie[Random.Range(0, 2)], ZombiLevel9[1].position, Quaternion.identity);
            Instantiate(Zombie[Random.Range(0, 2)], ZombiLevel9[3].position, Quaternion.identity);
            Instantiate(Zombie[Random.Range(0, 2)], ZombiLevel9[4].position, Quaternion.identity);
            Instantiate(Zombie[Random.Range(0, 2)], ZombiLevel9[6].position, Quaternion.identity);
            Instantiate(Zombie[Random.Range(0, 2)], ZombiLevel9[8].position, Quaternion.identity);
        }
        // Level 10 enables all four LevelsZombieActive objects and spawns four zombies at indices
        // 0 to 3.
        if (assignLevel == 10) {
            Instantiate(Player, PlayerPositionLevl10.position, Quaternion.identity);
            LevelsZombieActive[0].SetActive(true);
            LevelsZombieActive[1].SetActive(true);
            LevelsZombieActive[2].SetActive(true);
            LevelsZombieActive[3].SetActive(true);
            Instantiate(Zombie[Random.Range(0, 2)], ZombiLevel10[0].position, Quaternion.identity);
            Instantiate(Zombie[Random.Range(0, 2)], ZombiLevel10[1].position, Quaternion.identity);
            Instantiate(Zombie[Random.Range(0, 2)], ZombiLevel10[2].position, Quaternion.identity);
            Instantiate(Zombie[Random.Range(0, 2)], ZombiLevel10[3].position, Quaternion.identity);
        }
    }


    void Update() {
    }
}
