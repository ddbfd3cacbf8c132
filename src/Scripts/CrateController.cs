/*
 * Sets up a crate's physics at start, remembers its starting pose for ResetCrate, and each frame
 * puts a moving crate to sleep once it has left a margin around the camera view, using view
 * extents taken from the scene's PlayerController.
 */
using UnityEngine;

public class CrateController : MonoBehaviour {

    private PlayerController pCon;
    private Rigidbody2D myRigidBody;
    private Vector3 startPos;
    private Quaternion startRot;

    private float mass = 0.8f;
    private float crateWidth = 5f;

    void Start () {
        pCon = FindObjectOfType<PlayerController>();

        startPos = transform.position;
        startRot = transform.rotation;
        myRigidBody = GetComponent<Rigidbody2D>();
        myRigidBody.drag = 0.75f;
        myRigidBody.angularDrag = 0.35f;
        myRigidBody.gravityScale = 2.2f;
        // Mass is drawn between 0.64 and 0.96, which is 0.8 plus or minus 20 percent, so crates of
        // the same prefab behave slightly differently.
        myRigidBody.mass = Random.Range(mass * 0.8f, mass * 1.2f);
	}

    public void ResetCrate()
    {
        transform.position = startPos;
        transform.rotation = startRot;
        myRigidBody.velocity = Vector3.zero;
        myRigidBody.angularVelocity = 0;
        // WakeUp is needed because Update may have put the body to sleep when it flew out of view.
        myRigidBody.WakeUp();
    }

    void Update () {
        //While the crate is moving, put it to sleep once it is far away from the visible game area (because that will not stop the velocity).
        if (myRigidBody.velocity.magnitude > 0f ) {
            // A crate counts as out of view above orthographicSize + heightAllowance, or more than
            // crateWidth (5) past the bottom or either side; for example, a size of 10 puts the
            // floor limit at -15.
            if (myRigidBody.position.y > Camera.main.orthographicSize+pCon.heightAllowance || myRigidBody.position.y < -(Camera.main.orthographicSize + crateWidth) || myRigidBody.position.x > (pCon.widthOrtho + crateWidth) || myRigidBody.position.x < -(pCon.widthOrtho + crateWidth)) {
                myRigidBody.Sleep();
            }
        }
    }
}
