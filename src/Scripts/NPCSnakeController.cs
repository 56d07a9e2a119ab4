/*
 * Moves an NPC in timed bursts: it walks one of four directions for walkTime seconds, stands still
 * for waitTime seconds, then picks a new direction. Each frame, Walking either sets the velocity
 * and counts down walkCounter, or zeroes the velocity and counts down waitCounter. ChooseDirection
 * also resets walkCounter and sets isWalking, so the call that picks a direction also starts the
 * next walk.
 */
using UnityEngine;

public class NPCSnakeController : MonoBehaviour
{
    public float MoveSpeed;
    private Rigidbody2D myRigidbody;
    private Animator anim;

    public bool isWalking;

    private float walkCounter;
    public float walkTime;

    private float waitCounter;
    public float waitTime;

    private int WalkDirection;

    // Start is called before the first frame update
    void Start()
    {
        anim = GetComponent<Animator>();
        myRigidbody = GetComponent<Rigidbody2D>();

        walkCounter = walkTime;
        waitCounter = waitTime;

        // Because ChooseDirection sets isWalking, the NPC starts walking at once rather than
        // waiting first.
        WalkDirection = ChooseDirection();
    }

    // Update is called once per frame
    void Update()
    {
        Walking();
    }

    private void Walking()
    {
        if (isWalking)
        {
            walkCounter -= Time.deltaTime;
            anim.SetFloat("Move", 1f);

            switch (WalkDirection)
            {
                case 0:
                    //walk up
                    myRigidbody.velocity = new Vector2(0, MoveSpeed);
                    break;

                case 1:
                    //walk right
                    myRigidbody.velocity = new Vector2(MoveSpeed, 0);
                    break;

                case 2:
                    //walk down
                    myRigidbody.velocity = new Vector2(0, -MoveSpeed);
                    break;

                case 3:
                    //walk left
                    myRigidbody.velocity = new Vector2(-MoveSpeed, 0);
                    break;
            }

            // The test is strictly below zero, so a walkTime of 0 still walks for one frame before
            // stopping.
            if (walkCounter < 0f)
            {
                isWalking = false;
                waitCounter = waitTime;
            }
        }
        else
        {
            anim.SetFloat("Move", 0f);
            waitCounter -= Time.deltaTime;
            myRigidbody.velocity = Vector2.zero;

            if (waitCounter < 0f)
            {
                setDirection(ChooseDirection());
            }
        }
    }

    private void setDirection(int direction)
    {
        WalkDirection = direction;
    }

    private int ChooseDirection()
    {
        isWalking = true;
        walkCounter = walkTime;
        // The int overload excludes the upper bound, giving 0 to 3, one value per switch case.
        return Random.Range(0, 4);
    }
}
