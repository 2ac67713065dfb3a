/*
 * Walks the NPC one unit along world +z every second, forever. The coroutine starts in Start and
 * stops only when the object is destroyed or deactivated.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FriendlyNPC : MonoBehaviour
{
    void Start()
    {
        StartCoroutine(NPCMove());
    }

    // Update is called once per frame
    void Update()
    {
        
    }
     IEnumerator NPCMove() {

        while (true){
            transform.position = transform.position + Vector3.forward;
            yield return new WaitForSeconds(1f);
        }
       
        
    }
}
