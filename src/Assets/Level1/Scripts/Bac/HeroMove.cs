/*
 * Grid movement for the hero: W, A, S and D pick a one-unit step along a world axis and a facing,
 * and Move slides the hero toward destination. A new step is accepted only after the hero arrives,
 * and only if a short forward ray finds no Wall or Portal. Other scripts teleport the hero by
 * writing both its position and destination, because Move would otherwise slide it back. While
 * inCombat is set, the hero is pinned to the combat enemy's position instead.
 */
using UnityEngine;
using UnityEngine.UI;

public class HeroMove : MonoBehaviour
{
    public Vector3 heroLocation;
    private Vector3 up = Vector3.zero;
    /// <summary>
    /// Facings are Euler angles about the y axis, applied through localEulerAngles; right is a 90
    /// degree turn.
    /// </summary>
    private Vector3 right = new Vector3(0, 90, 0);
    private Vector3 down = new Vector3(0, 180, 0);
    private Vector3 left = new Vector3(0, 270, 0);
    private Vector3 currentDirection = Vector3.zero;
    private Animator animator;
    public SceneTimer st;
    public Combatenter ce;
    public bool inCombat;
    public float speed = 50;
    private float rayLength = 1;

    public Vector3 nextPosition,destination,direction; // Storing Direction
    private bool canMove, canCanMove; // Checks Movement
    [SerializeField] private float timer;

    void Start()
    {
        currentDirection = up;
        nextPosition = Vector3.forward; // Saving Direction
        destination = transform.position;
        inCombat = false;
        
        animator = GetComponent<Animator>();
        

    }

    // Update is called once per frame
    void Update()
    {
        heroLocation = this.transform.position;
        // Destination follows the enemy too, so Move does not pull the hero back once combat ends.
        if (inCombat == true && ce != null){
            destination = ce.enemyPosition;
            transform.position = ce.enemyPosition;
        }
        // Holding LeftShift or being in combat skips Move entirely, which also halts a step
        // partway.
        if (!Input.GetKey (KeyCode.LeftShift) & inCombat == false){
            Move();
        }
    }

    private void Move ()
    {
        // Speed is in units per second: with 50 at 60 fps the hero covers about 0.83 units a
        // frame, so a one-unit step finishes in two frames.
        transform.position = Vector3.MoveTowards(transform.position, destination, speed * Time.deltaTime);

        // A key press only records the wish to move; it is applied below once the hero has
        // arrived, so a key pressed mid-step is not lost.
        if (Input.GetKeyDown("w")){ Up(); }
        if (Input.GetKeyDown("s")){ Down(); }
        if (Input.GetKeyDown("a")){ Left(); }
        if (Input.GetKeyDown("d")){ Right(); }
            
        

        // 0.01 is the arrival tolerance, because MoveTowards can leave tiny float differences.
        if(Vector3.Distance(destination, transform.position) <= 0.01f){
            // Rotating before ValidMove matters: the ray is cast along transform.forward, so it
            // checks the newly chosen direction.
            transform.localEulerAngles = currentDirection; // Changing Visual direction of the player
            if (canMove && ValidMove()){
                destination = (transform.position + nextPosition);
                animate();
                direction = nextPosition;
                // When hold key changing diagnolly, stops motion glitch
                canMove = false;
                canCanMove = false;
                
                // Set cooldown Period
                timer = 0.1f;
                if (destination == transform.position){
                    // Reached only when nextPosition is zero; it snaps x and y to the nearest half
                    // unit and z to a whole unit, e.g. x = 2.26 gives Round(4.52)/2 = 2.5.
                    destination = new Vector3(Mathf.Round(2*transform.position.x)/2f, Mathf.Round(2*(transform.position.y))/2f, Mathf.Round(transform.position.z));
                }
            }
        }
        
    }

    // Movement Function
    private void Up(){ nextPosition = Vector3.forward; currentDirection = up; canMove = true;} // Set positions for each movement
    private void Down(){ nextPosition = Vector3.back; currentDirection = down; canMove = true;}
    private void Left(){ nextPosition = Vector3.left; currentDirection = left; canMove = true;}
    private void Right(){ nextPosition = Vector3.right; currentDirection = right; canMove = true;}
    private void StopMove(){
        nextPosition = Vector3.zero; // Stop Motion
        currentDirection = up;
        canMove = true;
    }

    /// <summary>
    /// Casts from half a unit above the hero's origin along its facing, up to rayLength (one grid
    /// step); a Wall or Portal hit within that range refuses the step.
    /// </summary>
    private bool ValidMove(){
        Ray ray = new Ray(transform.position+(new Vector3(0f, 0.5f, 0f)), transform.forward); // create ray

        Debug.DrawRay(ray.origin, ray.direction, Color.red); // Show Ray (only in debugging)

        if (Physics.Raycast(ray, out RaycastHit hit, rayLength) && hit.collider.tag == "Wall" | hit.collider.tag == "Portal"){ // return if hit
            return false;
            
        }else{
            return true;
            
        }
    }

    /// <summary>
    /// Fires the walk trigger once per accepted step.
    /// </summary>
    void animate()
    {
        
            animator.SetTrigger("walk");

    }
}
