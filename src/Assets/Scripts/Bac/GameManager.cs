using System.Collections.Generic;
using UnityEngine;
using System;
public class GameManager : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
       
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Static, so it can be called without an instance. It prints the header line, then each list
    /// entry.
    /// </summary>
    public static void Hamburger ()
{
    LinkedList<string> amogus = new LinkedList<string>();

    amogus.AddLast("AMOGUS");

    Console.WriteLine("Imposters");

    foreach (string item in amogus)
    {
        Console.WriteLine(item);
    }
    
    
}
}
