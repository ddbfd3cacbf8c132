/*
 * Drives one decorative menu ball. Start sets its physics, size, trail colour and a random
 * unlocked pattern from ThemeManager, and MakeVector picks one of seven force ranges in advance.
 * Entering the object named StartBox fires that force once after a random 0.6 to 0.9 s delay. A
 * hard first hit on the disc makes MenuBallController push the other balls and shakes the camera.
 * Leaving the bounds removes the ball from the controller's list and destroys it a second later.
 */
using System.Collections;
using UnityEngine;
using UnityStandardAssets.ImageEffects;

public class MenuBall : MonoBehaviour
{
    private MenuBallController mbc;
    private Rigidbody2D myRigidBody;
    private Vector3 shot;
    private float moveSpeed;
    private ThemeManager tm;
    public bool ballWasShot;
    bool targetWasHit;
    private float rX;
    private float rY;
    private float playerWidth;
    private float heightAllowance;
    private float screenRatio;
    private float widthOrtho;
    private GameObject disc;
    private float duration;
    private float t;
    private Material trail;
    private GameObject tarPar;
    private Camera cam;
    private PerlinShake ps;

    // Use this for initialization
    void Start()
    {
        disc = GameObject.Find("disc");
        tarPar = Resources.Load("TargetParticle") as GameObject;
        mbc = FindObjectOfType<MenuBallController>();
        cam = FindObjectOfType<Camera>();
        ps = cam.GetComponent<PerlinShake>();
        // widthOrtho is half the visible width in world units, because orthographicSize is half
        // the height. For example, 1920x1080 with size 5 gives 5 × 1.78 ≈ 8.89.
        screenRatio = (float)Screen.width / (float)Screen.height;
        widthOrtho = Camera.main.orthographicSize * screenRatio;
        playerWidth = .4f;
        // Balls may rise 300 units above the top before being killed, but get only playerWidth
        // (0.4) of margin past the sides and bottom.
        heightAllowance = 300;
        myRigidBody = GetComponent<Rigidbody2D>();
        myRigidBody.mass = .4f;
        myRigidBody.drag = .75f;
        myRigidBody.angularDrag = .35f;
        myRigidBody.gravityScale = 2.2f;
        transform.localScale = new Vector3(.35f, .35f, .35f);
        transform.rotation = Quaternion.Euler(0, 0, UnityEngine.Random.Range(0, 360));
        moveSpeed = 55f;
        ballWasShot = false;
        targetWasHit = false;
        trail = GetComponent<TrailRenderer>().material;
        trail.SetColor("_Color", new Color(253f/255f, 255f/255f, 149f/255f, 1));
        tm = FindObjectOfType<ThemeManager>();
        GetComponent<SpriteRenderer>().sprite = tm.randomUnlockedPattern;
        MakeVector();
    }

    private void MakeVector()
    {
         // The branch thresholds split val into shares of 5%, 20%, 15%, 15%, 15%, 15% and 15%, in
         // the order they are tested.
         var val = UnityEngine.Random.Range(0f, 1f);
         
         if (val > .95f)
         {
             // Shot close hard
             rX = UnityEngine.Random.Range(11.5f, 12.5f);
             rY = UnityEngine.Random.Range(7.5f, 8.5f);
         }
         else if (val > .75f)
         {
             // Shot far hard
             rX = UnityEngine.Random.Range(7.5f, 8.5f);
             rY = UnityEngine.Random.Range(7.5f, 8.5f);
         }
         else if (val > .6f)
         {
             // Shot far hard 2
             rX = UnityEngine.Random.Range(6.5f, 7.5f);
             rY = UnityEngine.Random.Range(10.5f, 11.5f);
         }
         else if (val > .45f)
         {
             // Shot close soft
             rX = UnityEngine.Random.Range(13.5f, 14.5f);
             rY = UnityEngine.Random.Range(3.5f, 4.5f);
         }
         else if (val > .3f)
         {
             // Shot far soft
             rX = UnityEngine.Random.Range(5.5f, 6.5f);
             rY = UnityEngine.Random.Range(23.5f, 24.5f);
         }
         else if (val > .15f)
         {
             // Shot softest
             rX = UnityEngine.Random.Range(15.5f, 16.5f);
             rY = UnityEngine.Random.Range(2.5f, 3.5f);
         }
         else
         {
             // Shootiest softest
             rX = UnityEngine.Random.Range(18.5f, 19.5f);
             rY = UnityEngine.Random.Range(5f, 5.5f);
         }
    } 

    private IEnumerator KillBall(float t)
    {
        yield return new WaitForSeconds(t);
        mbc.balls.Remove(gameObject);
        Destroy(gameObject);
    }
    
    void Update()
    {
        // The bounds are symmetric about the origin: plus or minus orthographicSize vertically and
        // plus or minus widthOrtho horizontally, widened by the allowances set in Start.
        if (myRigidBody.position.y > Camera.main.orthographicSize + heightAllowance || myRigidBody.position.y < -(Camera.main.orthographicSize + playerWidth) || myRigidBody.position.x > widthOrtho + playerWidth || myRigidBody.position.x < -(widthOrtho + playerWidth))
        {
            StartCoroutine(KillBall(1f));
        }
    }

    private IEnumerator HitBall()
    {
        if (ballWasShot == false)
        {
            // The flag is set before the wait, so re-entering StartBox during the delay does not
            // queue a second shot.
            ballWasShot = true;
            yield return new WaitForSeconds(UnityEngine.Random.Range(.6f, .9f));
            // The force is shot times 55. With rX = rY = 8 that is (440, 440); converting to the
            // Vector2 used by Rigidbody2D drops z.
            shot = new Vector3(rX, rY, 1f);
            myRigidBody.AddForce(shot * moveSpeed);
        }
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.name.Equals("StartBox"))
        {
            StartCoroutine(HitBall());
        }
    }

    void OnCollisionEnter2D(Collision2D col)
    {
        // Only the first contact with the disc counts. Spawning the particle always follows that
        // first hit, but the shake needs a relative speed above 14.
        if (col.gameObject.name.Equals("disc") && !targetWasHit)
        {
            if (col.relativeVelocity.magnitude > 14f)
            {
                mbc.ShakeOthers(gameObject.name);
                ps.PlayShake();
            }
            
            targetWasHit = true;
            HitTarget();
        }
    }

    private void HitTarget()
    {
        var p = Instantiate(tarPar, disc.gameObject.transform.position,
            disc.gameObject.transform.rotation) as GameObject;
        // The target particle is destroyed after 10 s.
        Destroy(p, 10f);
    }
}
