/*
 * Each frame, casts a short ray forward from just below the object to detect portals and level
 * exits. A Portal hit moves the object to the portal's first child, points HeroMove's destination
 * there so it does not slide back, tints the portal green and starts a 0.7 second cooldown. A
 * NextLevel hit copies the scene name from the hit object's LevelTransitionID into level and sends
 * a Save message up the hierarchy. NextScene then loads whatever level holds, so level must be set
 * before it is called.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Interactables : MonoBehaviour
{
    public string level;
    /// <summary>
    /// Starts at zero, so portals work at once; it keeps falling below zero between uses.
    /// </summary>
    float portalDelay;
    private float rayLength = 0.5f;
    HeroMove hm;
    LevelTransitionID lid;
    // Start is called before the first frame update
    void Start()
    {
        // Needs a HeroMove in the scene, since portal hits write its destination.
        hm = FindObjectOfType<HeroMove>();
    }

    // Update is called once per frame
    void Update()
    {
        portalDelay -= Time.deltaTime;
        Ray ray = new Ray(transform.position-(new Vector3(0f, 0.25f, 0f)), transform.forward); // create ray

        Debug.DrawRay(ray.origin, ray.direction, Color.red); // Show Ray (only in debugging)

        if (Physics.Raycast(ray, out RaycastHit hit, rayLength) && portalDelay <= 0){ // return if hit
            if (hit.collider.tag == "Portal")
            {
                // The four branches do the same thing; between them they cover facings along the
                // four horizontal axes. Unity's Vector3 == compares approximately, so small
                // rotation error still matches.
                if (ray.direction.normalized == Vector3.left){
                    transform.position = hit.collider.gameObject.transform.GetChild(0).position;
                    // Without this, HeroMove.Move would glide the object back toward its
                    // pre-teleport target.
                    hm.destination = hit.collider.gameObject.transform.GetChild(0).position;
                    Renderer rend = hit.collider.gameObject.GetComponent<Renderer>();
                    rend.material.color = Color.green;
                    // The cooldown keeps the ray from re-triggering at the exit before the object
                    // moves on.
                    portalDelay = 0.7f;
                }
                if (ray.direction.normalized == Vector3.right){
                    transform.position = hit.collider.gameObject.transform.GetChild(0).position;
                    hm.destination = hit.collider.gameObject.transform.GetChild(0).position;
                    Renderer rend = hit.collider.gameObject.GetComponent<Renderer>();
                    rend.material.color = Color.green;
                    portalDelay = 0.7f;
                }
                if (ray.direction.normalized == Vector3.forward){
                    transform.position = hit.collider.gameObject.transform.GetChild(0).position;
                    hm.destination = hit.collider.gameObject.transform.GetChild(0).position;
                    Renderer rend = hit.collider.gameObject.GetComponent<Renderer>();
                    rend.material.color = Color.green;
                    portalDelay = 0.7f;
                }
                if (ray.direction.normalized == Vector3.back){
                    transform.position = hit.collider.gameObject.transform.GetChild(0).position;
                    hm.destination = hit.collider.gameObject.transform.GetChild(0).position;
                    Renderer rend = hit.collider.gameObject.GetComponent<Renderer>();
                    rend.material.color = Color.green;
                    portalDelay = 0.7f;
                }
                
            }
            // The NextLevel check shares the cooldown gate but never resets portalDelay, so it
            // repeats every frame while the ray stays on the exit.
            if (hit.collider.tag == "NextLevel"){
                lid = hit.collider.gameObject.GetComponent<LevelTransitionID>();
                level = lid.nextLevel;
                
                // SendMessageUpwards invokes a method named Save on components of this object and
                // its parents.
                SendMessageUpwards("Save");
                print("save broadcasted");
            }

        }
        
    }

    public void NextScene(){
        print ("nextscene recieved");
        SceneManager.LoadScene(level);
    }
    
}
