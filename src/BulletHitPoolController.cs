/*
 * Reuses fixed rings of pre-made, inactive particle objects for bullet impact effects instead of
 * creating one per shot. Awake fills each ring, and the two Get methods step round-robin through a
 * ring, stop that object's particles and return it. Hit picks a ring from the tag of the struck
 * object, moves the effect to the impact point, turns it to face along the surface normal and
 * activates it. Instance is only set in Awake, so Hit must not be called through Instance before
 * this component has woken.
 */
using UnityEngine;

public class BulletHitPoolController : MonoBehaviour {
    //HIT PARTICLES
    public static BulletHitPoolController Instance;
    public GameObject[] HitPrefabs;
    /// <summary>
    /// Hit asks for types 0 to 5, so all six HitPrefabs must be assigned; more than six prefabs
    /// would index past this array in Awake.
    /// </summary>
    private GameObject[][] HitPools = new GameObject[6][];
    /// <summary>
    /// Each entry holds the index last handed out for that type, so the first request returns
    /// element 1 and element 0 is first used after the wrap.
    /// </summary>
    private int[] counter = new int[6];

    public GameObject BloodPoolPrefab;
    private GameObject[] BloodPoolPool = new GameObject[10];
    private int bloodCounter = 0;

    void Awake() {
        // A later Awake on another copy replaces this reference.
        Instance = this;
        //Make prefab lists
        for (int k = 0; k < HitPrefabs.Length; k++) {
            HitPools[k] = new GameObject[15];

            for (int i = 0; i < 15; i++) {
                // Copies start at the origin with the prefab's own rotation and stay inactive
                // until Hit places them.
                HitPools[k][i] = Instantiate(HitPrefabs[k], Vector3.zero, HitPrefabs[k].transform.rotation);
                HitPools[k][i].SetActive(false);
            }
        }

        for (int i = 0; i < 10; i++) {
            BloodPoolPool[i] = Instantiate(BloodPoolPrefab, Vector3.zero, BloodPoolPrefab.transform.rotation);
            BloodPoolPool[i].SetActive(false);
        }
    }

    public GameObject GetHitObjectFromPool(int type) {
        // The counter advances before use, for example 13 becomes 14 and 14 wraps to 0, so the
        // sixteenth request reuses the oldest effect even if it is still playing.
        if (counter[type] < (15 - 1))
            counter[type]++;
        else
            counter[type] = 0;

        ParticleSystem prtScl = HitPools[type][counter[type]].GetComponent<ParticleSystem>();

        // Stopping halts any emission left from the object's previous use before it is moved.
        prtScl.Stop();

        return HitPools[type][counter[type]];
    }

    public GameObject GetBloodObjectFromPool() {
        // Same wrap for blood with a ring of ten: 9 returns to 0.
        if (bloodCounter < (10 - 1))
            bloodCounter++;
        else
            bloodCounter = 0;

        // The blood prefab's particle system may be on a child, and GetComponentInChildren also
        // checks the root.
        ParticleSystem prtScl = BloodPoolPool[bloodCounter].GetComponentInChildren<ParticleSystem>();
        prtScl.Stop();

        return BloodPoolPool[bloodCounter];
    }

    public void Hit(RaycastHit hit) {
        GameObject hitObj;
        // Using the Rigidbody's owner lets child colliders of a physics object report that owner's
        // tag.
        if (hit.collider.gameObject.GetComponentInParent<Rigidbody>()) {
            hitObj = hit.collider.gameObject.GetComponentInParent<Rigidbody>().gameObject;
        }
        else {
            hitObj = hit.collider.gameObject;
        }

        Vector3 pos = hit.point;
        Vector3 normal = hit.normal;

        switch (hitObj.tag) {
            case "Player":
                // Healther is checked on the collider itself, not on hitObj, so only Player
                // colliders carrying it bleed and other Player parts spark like metal.
                if (hit.collider.gameObject.GetComponent<Healther>() != null) {
                    hitObj = GetHitObjectFromPool(5); //blood
                }
                else {
                    hitObj = GetHitObjectFromPool(1); //metal
                }

                hitObj.transform.position = pos;
                // LookRotation points the effect's forward axis out of the surface.
                hitObj.transform.rotation = Quaternion.LookRotation(normal);
                hitObj.SetActive(true);
                break;


            case "Meat" :
            case "AI" :
            case "zed" :
            case "AIBanda" :
            case "Shop" :
                hitObj = GetHitObjectFromPool(5); //blood

                hitObj.transform.position = pos;
                hitObj.transform.rotation = Quaternion.LookRotation(normal);
                hitObj.SetActive(true);
                break;

            case "Wood" :
                hitObj = GetHitObjectFromPool(0); //wood

                hitObj.transform.position = pos;
                hitObj.transform.rotation = Quaternion.LookRotation(normal);
                hitObj.SetActive(true);
                break;

            case "Car":
            case "TrafficCar":
            case "Wreck":
            case "Metal" :
                hitObj = GetHitObjectFromPool(1); //metal

                hitObj.transform.position = pos;
                hitObj.transform.rotation = Quaternion.LookRotation(normal);
                hitObj.SetActive(true);
                break;

            case "Dirt" :
                hitObj = GetHitObjectFromPool(3); //dirt

                hitObj.transform.position = pos;
                hitObj.transform.rotation = Quaternion.LookRotation(normal);
                hitObj.SetActive(true);
                break;

            case "Sand" :
                hitObj = GetHitObjectFromPool(4); //sand

                hitObj.transform.position = pos;
                hitObj.transform.rotation = Quaternion.LookRotation(normal);
                hitObj.SetActive(true);
                break;

            case "Walls" :
            case "Concrete" :
                hitObj = GetHitObjectFromPool(2); //concrete
                hitObj.transform.position = pos;
                hitObj.transform.rotation = Quaternion.LookRotation(normal);
                hitObj.SetActive(true);
                break;

            // Untagged objects and unlisted tags use the concrete effect.
            default :
                hitObj = GetHitObjectFromPool(2); //concrete
                hitObj.transform.position = pos;
                hitObj.transform.rotation = Quaternion.LookRotation(normal);
                hitObj.SetActive(true);
                break;
        }
    }
}
