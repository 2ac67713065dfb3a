/*
 * A 45 second countdown per scene: ray hits on Timer-tagged objects add 5 seconds and destroy the
 * pickup, and an optional slider mirrors the time left. The directional light brightens during the
 * first half of the countdown and dims during the second. The countdown runs only when a HeroMove,
 * a TavernHeroMove and dirLight are all present. When the timer reaches zero, the active scene is
 * reloaded, which restarts the countdown.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SceneTimer : MonoBehaviour
{
    float maxTime = 45;
    public float timer;
    float rayLength = 0.3f;
    Scene scene;
    public HeroMove hm;
    public TavernHeroMove thm;
    public Slider timeTracker;
    public Light dirLight;
    

    // Start is called before the first frame update
    void Start()
    {
        hm = FindObjectOfType<HeroMove>();
        thm = FindObjectOfType<TavernHeroMove>();
        timer = maxTime;
        scene = SceneManager.GetActiveScene();
        // timeTracker is used here without a null check, so it must be assigned.
        timeTracker.maxValue = maxTime;
        
    }

    // Update is called once per frame
    void Update()
    {
        Ray ray = new Ray(transform.position-(new Vector3(0f, 0.25f, 0f)), transform.forward); // create ray

        Debug.DrawRay(ray.origin, ray.direction, Color.red);
        
        // The pickup is destroyed on the same frame, so each Timer object adds its 5 seconds once.
        if(Physics.Raycast(ray, out RaycastHit hit, rayLength) && hit.collider.tag == "Timer")
        {
            timer = timer + 5;
            Destroy(hit.collider.gameObject);
        }
        if (timeTracker != null)
            timeTracker.value = timer;

        if(hm != null && thm != null){
            if(hm.inCombat == false || thm.inCombat == false ){
                if(dirLight != null){
                    timer -= Time.deltaTime;
                    if (timer >= maxTime/2){
                        // Each channel changes by 1/45 per second, so over the 22.5 second half
                        // the light gains about 0.5 in each channel, then loses it again.
                        dirLight.color += Color.white/maxTime * Time.deltaTime;
                    }
                    if (timer < maxTime/2){
                        dirLight.color -= Color.white/maxTime * Time.deltaTime;
                    }
                }
                
            }
        }
        
        

        
        if (timer <= 0)
        {
            // Reloading rebuilds the scene, restoring maxTime and every destroyed Timer pickup.
            SceneManager.LoadScene(SceneManager.GetActiveScene().name);
        }
    }
}
