/*
 * Counts down from 25 seconds and loads the Tavern scene at zero. The countdown pauses while
 * HeroMove reports combat. A short forward ray that touches a "Timer" object adds five seconds and
 * destroys that object.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class DialogueTimer : MonoBehaviour
{
    public float timer;
    float maxTime = 25;
    float rayLength = 0.3f;
    Scene scene;
    HeroMove hm;
    public Slider timeTracker;

    void Start()
    {
        hm = FindObjectOfType<HeroMove>();
        timer = maxTime;
        scene = SceneManager.GetActiveScene();
        timeTracker.maxValue = maxTime;
    }


    void Update()
    {
        Ray ray = new Ray(transform.position - new Vector3(0, 0.25f, 0), transform.forward);
        Debug.DrawRay(ray.origin, ray.direction, Color.red);
        RaycastHit hit;
        if (Physics.Raycast(ray, out hit, rayLength) && hit.collider.tag == "Timer")
        {
            // timer itself has no cap, but the slider shows at most maxTime.
            timer = timer + 5;
            Destroy(hit.collider.gameObject);
        }


        if(timeTracker != null)
        {
            timeTracker.value = timer;
        }

        if(hm.inCombat!= true)
        {
            timer -= Time.deltaTime;

        }
        if (timer <= 0)
        {
            print("Working");
            SceneManager.LoadScene("Tavern");

        }
    }
}
