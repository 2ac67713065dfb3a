/*
 * Casts a short ray forward from just below the object every frame. When the ray touches a "Combat
 * enter" object, it reads that object's enemy id, destroys the object so the encounter fires once,
 * and spawns the combat UI.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Combatenter : MonoBehaviour
{
    public Combatid cid;
    private float rayLength = 0.3f;
    [SerializeField] private string enemy;
    public Vector3 enemyPosition;

    void Update()
    {
        Ray ray = new Ray(transform.position - new Vector3(0, 0.25f, 0), transform.forward);
        Debug.DrawRay(ray.origin, ray.direction, Color.red);
        RaycastHit hit;
        if (Physics.Raycast(ray, out hit, rayLength) && hit.collider.tag == "Combat enter")
        {
            enemyPosition = hit.collider.gameObject.transform.position;
            cid = hit.collider.gameObject.GetComponent<Combatid>();
            enemy = cid.enemyid;
            Destroy(hit.collider.gameObject);
            Combat();
        }
    }

    public void Combat()
    {
        // CombatMain.Start reads EnemyID, so it has to be stored before the UI prefab is
        // instantiated.
        PlayerPrefs.SetString("EnemyID", enemy);
        Instantiate(Resources.Load<GameObject>("Prefabs/UI/Combat ui"), Vector3.zero, Quaternion.identity);
    }
}
