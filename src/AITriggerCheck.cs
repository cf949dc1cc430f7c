/*
 * Three instances of this component (front, right and left) steer an AI runner. Each frame, each
 * instance casts a ray down from its own position and sets the flag for its own role
 * (canMoveForward, canMoveRight or canMoveLeft) according to whether it hits Ground. When a tagged
 * obstacle enters a trigger, that lane is marked blocked, and the front instance also makes the
 * controller roll or jump. When the front ray finds no ground, CheckAll reads both side instances
 * through rightTrigger and leftTrigger and picks a jump or a turn. The canPerform flag and a 0.2 s
 * Invoke make a cooldown between actions.
 */
using UnityEngine;

public class AITriggerCheck : MonoBehaviour
{

    /// <summary>
    /// Cleared when an Obstacle or SlideObstacle enters this trigger and set back to true when any
    /// other collider enters; CheckAll in the front instance reads the side instances' values.
    /// </summary>
    public bool isRightTriggerFine = true;
    public bool isForwardTriggerFine = true;
    public bool isLeftTriggerFine = true;
     bool isTouching;
    /// <summary>
    /// Only the front instance reads these, in CheckAll, so the side instances can leave them
    /// unset.
    /// </summary>
    public GameObject leftTrigger;
    public GameObject rightTrigger;
    /// <summary>
    /// Role flags. OnTriggerEnter tests them in the order front, right, left, and Update in the
    /// order left, right, front; with none set, both methods do nothing.
    /// </summary>
    public bool isFront;
    public bool isRight;
    public bool isLeft;
    RaycastHit hit;
    /// <summary>
    /// Update sets only the flag matching this instance's role; CheckAll copies the side values
    /// into the front instance.
    /// </summary>
    public bool canMoveRight;
    public bool canMoveLeft;
    public bool canMoveForward;

    /// <summary>
    /// Cooldown gate: cleared after any action CheckAll starts and restored by dalayTOPerform 0.2 s
    /// later.
    /// </summary>
    bool canPerform = true;

    void Start()
    {
    
    }

    void OnTriggerEnter(Collider col) {
       
        if (isFront)
        {
            if (col.tag == "SlideObstacle")
            {
                // AIPlayerController is found two levels up the hierarchy, so this trigger must
                // sit under a child of that object.
                transform.parent.parent.GetComponent<AIPlayerController>().Roll();
                isForwardTriggerFine = false;
                print("pls scroll");
            }
            else if (col.tag == "Obstacle")
            {
                transform.parent.parent.GetComponent<AIPlayerController>().Jump();
                print("pls jump obstacle in front");
                isForwardTriggerFine = false;

            }
            else
            {
                isForwardTriggerFine = true;
            }
        }

        else if (isRight)
        {


            if (col.tag == "SlideObstacle")
            {

                print("isRight pls scroll");
                isRightTriggerFine = false;
            }
            else if (col.tag == "Obstacle")
            {
                isRightTriggerFine = false;
                
                // With ground ahead, a blocked side needs no reaction; otherwise only a log line
                // is printed and no action is taken here.
                if (canMoveForward)
                {
                    return;
                  
               }
                else
                {
                    if (canMoveLeft)
                    {
                        print("isRight pls jump obstacle in front");
                    }
                } 
            }

            else
            {
                // Any collider without either obstacle tag marks this side clear again.
                isRightTriggerFine = true;
            }
        }
        else if (isLeft)
        {
            if (col.tag == "SlideObstacle")
            {
                isLeftTriggerFine = false;
                print("IsLeft pls scroll ");

            }
            else if (col.tag == "Obstacle")
            {
                isLeftTriggerFine = false;
                if (canMoveForward)
                {
                    return;
                   
                }
                else
                {
                    if (canMoveRight)
                    {
                        print("IsLeft pls jump obstacle in front");
                    }
                } 
            }
            else
            {
                isLeftTriggerFine = true;
            }
        }

    }

    void OnTriggerExit(Collider col) {
        if (!isTouching)
        {
        }
    
    }
    void Update()
    {

        // Nothing is updated until AIPlayerController.mee tests true.
        if (!AIPlayerController.mee)
            return;

         if (isLeft)
        {
            // Casts 20 units along the object's local down axis; ground counts only when the first
            // hit has the Ground tag.
            if (Physics.Raycast(transform.position,-transform.up,out hit,20f))
            {
                // The direction vector is not scaled, so the drawn line is one unit long, not the
                // 20-unit cast.
                Debug.DrawRay(transform.position, -transform.up, Color.red);
                if (hit.collider.tag == "Ground")
                {
                    
                    canMoveLeft = true;
                }
                else
                {
                    canMoveLeft = false;
                } 
            }
            else
            {
                canMoveLeft = false;
          }
        }
        else if(isRight)
        {
            if (Physics.Raycast(transform.position, -transform.up, out hit, 20f))
            {
                Debug.DrawRay(transform.position, -transform.up, Color.red);
                if (hit.collider.tag == "Ground")
                {
                    canMoveRight = true;
                   
                }
                else
                {
                    canMoveRight = false;
                }
            }
            else
            {
                canMoveRight = false;
           }
        }
         else   if (isFront)
        {
            if (Physics.Raycast(transform.position, -transform.up, out hit, 20f))
            {
                Debug.DrawRay(transform.position, -transform.up, Color.red);
                if (hit.collider.tag == "Ground")
                {
                    canMoveForward = true;

                }
                else
                {
               
                    // With no ground ahead, CheckAll runs on every such frame, but canPerform
                    // allows at most one action per 0.2 s.
                    CheckAll();
                }
            }
            else
            {
                CheckAll();
            }
        }
        

       
    }

    /// <summary>
    /// Cases are tried in order: neither side has ground → jump; right has ground and no obstacle →
    /// right turn, or a random pick when left is also usable; left usable → left turn. For example,
    /// if the right side has ground but is blocked and the left side is usable, the third branch
    /// turns left.
    /// </summary>
    void CheckAll()
    {
        canMoveForward = false;
        canMoveRight = rightTrigger.GetComponent<AITriggerCheck>().canMoveRight;
        canMoveLeft = leftTrigger.GetComponent<AITriggerCheck>().canMoveLeft;

       
        if (!(rightTrigger.GetComponent<AITriggerCheck>().canMoveRight) && !(leftTrigger.GetComponent<AITriggerCheck>().canMoveLeft) && canPerform)
        {
            transform.parent.parent.GetComponent<AIPlayerController>().Jump();
            if(canPerform)
            Invoke("dalayTOPerform", 0.2f);
            canPerform = false;
            return;
        }

        

        else if (rightTrigger.GetComponent<AITriggerCheck>().canMoveRight && rightTrigger.GetComponent<AITriggerCheck>().isRightTriggerFine && canPerform)
        {
            // Both sides are usable, so a random value picks one of them.
            if (leftTrigger.GetComponent<AITriggerCheck>().canMoveLeft && leftTrigger.GetComponent<AITriggerCheck>().isLeftTriggerFine)
            {
                // Range(int, int) excludes the upper bound, so rand is 0 or 1: a 50% chance of
                // left when both sides are open and clear.
                int rand = UnityEngine.Random.Range(0, 2);
                
                if (rand == 0)
                {
                    transform.parent.parent.GetComponent<AIPlayerController>().LeftTurn();
                    if(canPerform)
                    Invoke("dalayTOPerform", 0.2f);
                    canPerform = false;
                    print("Left turn pls" + rand);
                    return;
                }
            }
            // Reached when the random value was 1 or the left side was not usable.
            transform.parent.parent.GetComponent<AIPlayerController>().RightTurn();
            if(canPerform)
            Invoke("dalayTOPerform", 0.2f);
            canPerform = false;
            
        }
        else if (leftTrigger.GetComponent<AITriggerCheck>().canMoveLeft && leftTrigger.GetComponent<AITriggerCheck>().isLeftTriggerFine && canPerform)
        {
            transform.parent.parent.GetComponent<AIPlayerController>().LeftTurn();
            if(canPerform)
            Invoke("dalayTOPerform", 0.2f);
            canPerform = false;
            return;

        }
        else if (!(rightTrigger.GetComponent<AITriggerCheck>().canMoveRight) && !(leftTrigger.GetComponent<AITriggerCheck>().canMoveLeft) && canMoveForward != true&& canPerform)
        {
            transform.parent.parent.GetComponent<AIPlayerController>().Jump();
            if(canPerform)
            Invoke("dalayTOPerform", 0.2f);
            canPerform = false;
            return;

        }
    }
   
    /// <summary>
    /// Called by name through Invoke; once it runs, CheckAll may act again.
    /// </summary>
    void dalayTOPerform()
    {
        canPerform = true;
    }

}
