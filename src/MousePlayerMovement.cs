/*
 * Steers the player toward the mouse. Each frame the up axis is turned toward the cursor and,
 * unless talking, a target a moveSpeed fraction of the way there is computed. Each physics step
 * then moves the rigidbody to that target while the left button is held.
 */
using UnityEngine;

public class MousePlayerMovement : playerController {

    public float moveSpeed = 0.01f;
    private Vector3 mousePosition;
    private Vector2 position;
    // Use this for initialization
    void Start () {
        base.Start();
        position = transform.position;  
    }

    // Update is called once per frame
    void Update () {
        faceMouse();
        if (!talking)
        {
            position = Vector2.Lerp(transform.position, mousePosition, moveSpeed);
        }
    }

    private void FixedUpdate()
    {
        if (Input.GetMouseButton(0))
        {
            myRigidbody2D.MovePosition(position);
        }
    }

    private void faceMouse()
    {
        mousePosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        Vector2 mPosition = new Vector2(mousePosition.x - transform.position.x, mousePosition.y - transform.position.y);
        transform.up = mPosition;
    }
}
