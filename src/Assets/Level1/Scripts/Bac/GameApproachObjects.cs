/*
 * Steps the object one whole unit at a time, once every maxTime seconds, along the axis coded by
 * aproachDirection. Colliding with an object tagged Left, Right, Up or Down reverses that
 * direction, so the object bounces between tagged boundaries.
 */
using UnityEngine;

public class GameApproachObjects : MonoBehaviour
{
    Vector3 up = Vector3.up;
    Vector3 down = Vector3.down;
    Vector3 left = Vector3.left;
    Vector3 right = Vector3.right;
    /// <summary>
    /// 1 moves down, 2 left, 3 up, 4 right; any other value leaves the object still while the timer
    /// keeps running down.
    /// </summary>
    public float aproachDirection;
    public float maxTime = 1f;
    float timer;
    
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // The timer starts at zero, so the first step happens on the first frame; each step then
        // resets it, e.g. maxTime 1 gives one step per second.
        timer -= Time.deltaTime;
        if(aproachDirection == 1 & timer <= 0){
            transform.position = transform.position + down;
            timer = maxTime;
        }
        if(aproachDirection == 2 & timer <= 0){
            transform.position = transform.position + left;
            timer = maxTime;
        }
        if(aproachDirection == 3 & timer <= 0){
            transform.position = transform.position + up;
            timer = maxTime;
        }
        if(aproachDirection == 4 & timer <= 0){
            transform.position = transform.position + right;
            timer = maxTime;
        }
        
        
    }
    /// <summary>
    /// Each tag sends the object the opposite way: hitting Left sets 4 (move right), hitting Up
    /// sets 1 (move down).
    /// </summary>
    void OnCollisionEnter(Collision collision){
        if (collision.gameObject.CompareTag("Left")){
            aproachDirection = 4;
        }
        if (collision.gameObject.CompareTag("Right")){
            aproachDirection = 2;
        }
        if (collision.gameObject.CompareTag("Up")){
            aproachDirection = 1;
        }
        if (collision.gameObject.CompareTag("Down")){
            aproachDirection = 3;
        }
    }
}
