using UnityEngine;

public class Rotation : MonoBehaviour
{
    public float timesFailed;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
        // Later checks win: holding w and d together leaves the rotation at 270.
        if(Input.GetKey("w"))
        transform.rotation = Quaternion.Euler(0,0,0);
        if(Input.GetKey("a"))
        transform.rotation = Quaternion.Euler(0,0,90);
        if(Input.GetKey("s"))
        transform.rotation = Quaternion.Euler(0,0,180);
        if(Input.GetKey("d"))
        transform.rotation = Quaternion.Euler(0,0,270);
    }

    /// <summary>
    /// Any collider entering the trigger counts as one failure and is destroyed, whatever it is.
    /// </summary>
    void OnTriggerEnter(Collider other){
        timesFailed = timesFailed + 1;
        Destroy(other.gameObject);
    }

}
