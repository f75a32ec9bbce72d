/*
 * Drives a Rigidbody car from keyboard axes. Update reads input and caps speed, while FixedUpdate
 * pushes forward, reverses at half force and brakes while Space is held. It also starts a
 * coroutine that snaps the heading to a multiple of 90 degrees, and isTurning blocks a new turn
 * until that coroutine ends.
 */
using UnityEngine;
using System.Collections;

public class PlayerCarController : MonoBehaviour
{
    public float maxSpeed = 200f;
    public float acceleration = 50f;
    public float brakingForce = 100f;
    public float turnSensitivity = 1f;
    private Rigidbody rb;
    private float moveInput;
    private float turnInput;
    private bool isTurning = false;

    void Start()
    {
        rb = GetComponent<Rigidbody>();
    }

    void Update()
    {
        moveInput = Input.GetAxis("Vertical");
        turnInput = Input.GetAxis("Horizontal");

        if (rb.velocity.magnitude > maxSpeed)
        {
            rb.velocity = rb.velocity.normalized * maxSpeed;
        }
    }

    void FixedUpdate()
    {
        if (moveInput > 0)
        {
            rb.AddForce(transform.forward * moveInput * acceleration);
        }
        else if (moveInput < 0)
        {
            rb.AddForce(transform.forward * moveInput * (acceleration / 2));
        }
        if (Input.GetKey(KeyCode.Space))
        {
            // The force opposes and scales with the current velocity, so braking weakens as the
            // car slows.
            rb.AddForce(-rb.velocity * brakingForce);
        }
        if (!isTurning && Mathf.Abs(turnInput) > 0.1f)
        {
            StartCoroutine(TurnToNearest90Degrees(turnInput));
        }
    }

    IEnumerator TurnToNearest90Degrees(float direction)
    {
        isTurning = true;
        float startAngle = transform.eulerAngles.y;
        // Rounds to the nearest multiple of 90. From 80 turning right, 170/90≈1.89 rounds to 2,
        // giving 180. From 10 turning left, the result is -90, which wraps to 270 below.
        float targetAngle = Mathf.Round((startAngle + (direction > 0 ? 90 : -90)) / 90) * 90;
        if (targetAngle >= 360) targetAngle -= 360;
        if (targetAngle < 0) targetAngle += 360;

        while (Mathf.Abs(Mathf.DeltaAngle(transform.eulerAngles.y, targetAngle)) > 0.5f)
        {
            float newAngle = Mathf.MoveTowardsAngle(transform.eulerAngles.y, targetAngle, turnSensitivity * Time.deltaTime * 100);
            rb.MoveRotation(Quaternion.Euler(0, newAngle, 0));
            yield return new WaitForFixedUpdate();
        }
        // Snaps exactly onto the target, because the loop stops anywhere within 0.5 degrees of it.
        rb.MoveRotation(Quaternion.Euler(0, targetAngle, 0));
        isTurning = false;
    }
}
