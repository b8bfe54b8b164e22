/*
 * Walks this object through the target points in order at a fixed speed and stops at the last one.
 * The parking level enables these walkers, which starts their walk animation.
 */
using UnityEngine;

public class InstantiateController : MonoBehaviour {
    public Animation anim;
    public Transform[] target;
    public float speed; //How quickly the enemy will move towards the target
    private int i;

    public bool isTrue = true;
    // Use this for initialization
    void Start()
    {
        anim = GetComponent<Animation>();
        anim.Play("Move_Walk225");
          

    }

    // Update is called once per frame
    void Update()
    {
        // newDirection feeds only the debug line; the actual movement is the straight MoveTowards
        // step below.
        var targetDirection = target[i].position - transform.position;
        float step = speed * Time.deltaTime;
        Vector3 newDirection = Vector3.RotateTowards(transform.forward, targetDirection, step, 100);
        Debug.DrawLine(transform.position, newDirection, Color.red);

        // Example: with speed 2 at 50 frames per second, the object moves 0.04 units per frame and
        // never overshoots the target.
        transform.position = Vector3.MoveTowards(transform.position, target[i].position, Time.deltaTime * speed);


        float distance = Vector3.Distance(transform.position, target[i].position);

        // Once within 1 unit, the walker switches to the next point. On the last point the index
        // stays put, so the walker settles there.
        if (distance < 1 && i < target.Length - 1)
        {
         
            i++;

        }

    }

}
