/*
 * Moves the player by the keyboard axes and removes NPC snakes it bumps into, telling UIManage to
 * count each one. Movement translates the transform directly on each axis and drives the
 * Animator's Move float.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour
{
    public float moveSpeed;
    private Animator anim;
    private bool moving;
    private UIManage manager;

    // Start is called before the first frame update
    void Start()
    {
        anim = GetComponent<Animator>();
        manager = FindObjectOfType<UIManage>();
    }

    // Update is called once per frame
    void Update()
    {
        Movement();
    }

    private void Movement()
    {
        // This is reset every frame so the idle animation plays when neither axis has input.
        moving = false;

        if (Input.GetAxisRaw("Horizontal") > 0f || Input.GetAxisRaw("Horizontal") < 0f)
        {
            transform.Translate(new Vector3(Input.GetAxisRaw("Horizontal") * moveSpeed * Time.deltaTime, 0f, 0f));
            anim.SetFloat("Move", 1f);
            moving = true;
        }

        if (Input.GetAxisRaw("Vertical") > 0f || Input.GetAxisRaw("Vertical") < 0f)
        {
            transform.Translate(new Vector3(0f, Input.GetAxisRaw("Vertical") * moveSpeed * Time.deltaTime, 0f));
            anim.SetFloat("Move", 1f);
            moving = true;
        }

        if (!moving)
        {
            anim.SetFloat("Move", 0f);
        }
    }

    void OnCollisionEnter2D(Collision2D other)
    {
        // Snakes are matched by instance name. Instantiate appends "(Clone)" to copies, so objects
        // with other names, including unsuffixed prefabs, are ignored.
        if (other.gameObject.name == "NPCSnake_1(Clone)" || other.gameObject.name == "NPCSnake_2(Clone)" || other.gameObject.name == "NPCSnake_3(Clone)" || other.gameObject.name == "NPCSnake_4(Clone)")
        {
            Destroy(other.gameObject);
            manager.updateChased();
        }
    }
}
