using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FriendlyNPC : MonoBehaviour
{
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        StartCoroutine(NPCMove());
    }
     IEnumerator NPCMove() {

        transform.position = transform.position + new Vector3 (0, 0, 1);
        yield return false;
       
        
    }
}
