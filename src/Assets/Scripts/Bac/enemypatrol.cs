using System.Collections;
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// Walks stepCount units one way, turns, walks back and turns again, one unit per second, looping
/// forever.
/// </summary>
public class EnemyPatrol : MonoBehaviour
{
    public bool xMove;
    /// <summary>
    /// Must be at least 1: with 0 no yield is reached and the while loop never gives control back.
    /// With 4, a round trip takes 8 seconds and ends at the start.
    /// </summary>
    public int stepCount = 4;
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(EnemyWalk());
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    IEnumerator EnemyWalk() {

        while (true){
            // xMove is read only between passes, so a change takes effect after the current trip.
            if (xMove == true){
                for (int i = 0; i < stepCount; i++)
                {
                    // move forward one step
                    transform.position += Vector3.right;
                    // wait for one second
                    yield return new WaitForSeconds(1f);
                }
                // The 180-degree turn only flips the facing. Steps use world axes, so the path
                // does not depend on rotation.
                transform.Rotate(0.0f, 180.0f, 0.0f);
                for (int i = 0; i < stepCount; i++)
                {
                    // move backward one step
                    transform.position += Vector3.left;
                    // wait for one second
                    yield return new WaitForSeconds(1f);
                }
                transform.Rotate(0.0f, 180.0f, 0.0f);
            }
            
            if (xMove == false){
                for (int i = 0; i < stepCount; i++)
                {
                    // move forward one step
                    transform.position += Vector3.forward;
                    // wait for one second
                    yield return new WaitForSeconds(1f);
                }
                transform.Rotate(0.0f, 180.0f, 0.0f);
                for (int i = 0; i < stepCount; i++)
                {
                    // move backward one step
                    transform.position += Vector3.back;
                    // wait for one second
                    yield return new WaitForSeconds(1f);
                }
                transform.Rotate(0.0f, 180.0f, 0.0f);
            }
        }

    }
 
}
