/*
 * Keeps one persistent object that colors each world. It reads the world number from the active
 * scene's name, then applies that world's camera background color (SetCamera) and the tint for the
 * sprite tagged Gradient (SetGradient). Both tables cover worlds 1 through 11 and are indexed by
 * the same number. Awake only fills the tables, so callers must invoke the two Set methods after a
 * scene loads.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GradientManager : MonoBehaviour {

    Camera cam;

    /// <summary>
    /// These fields are public and so show in the Inspector, but Awake assigns every one of them,
    /// which replaces any Inspector values.
    /// </summary>
    public Color cam1;
    public Color cam2;
    public Color cam3;
    public Color cam4;
    public Color cam5;
    public Color cam6;
    public Color cam7;
    public Color cam8;
    public Color cam9;
    public Color cam10;
    public Color cam11;

    /// <summary>
    /// Tints for the sprite tagged Gradient, one per world, also assigned in Awake.
    /// </summary>
    public Color grad1;
    public Color grad2;
    public Color grad3;
    public Color grad4;
    public Color grad5;
    public Color grad6;
    public Color grad7;
    public Color grad8;
    public Color grad9;
    public Color grad10;
    public Color grad11;

    public static GradientManager instance = null;

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        else if (instance != this)
        {
            Destroy(gameObject);
        }
        DontDestroyOnLoad(gameObject);

        //camera colors
        cam1 = new Color(135f / 255f, 169f / 255f, 203f / 255f, 1f); //faded blue
        // Each channel is written as a 0–255 value over 255 because Color expects channels from 0
        // to 1; for example, 135/255 is about 0.53, and an alpha of 1 is fully opaque.
        cam2 = new Color(102f / 255f, 99f / 255f, 112f / 255f, 1f); //purple gray
        cam3 = new Color(90f / 255f, 131f / 255f, 133f / 255f, 1f); //teal-gray
        cam4 = new Color(135f / 255f, 113f / 255f, 133f / 255f, 1f); //dusty rose
        cam5 = new Color(131f / 255f, 161f / 255f, 156f / 255f, 1f); //dull aqua
        cam6 = new Color( 79f /  255f,  79f /  255f,  79f / 255f,  1f);     //dark gray
        cam7 = new Color(164f / 255f, 100f / 255f, 109f / 255f, 1f); //brown-red
        cam8 = new Color(201f / 255f, 145f / 255f, 110f / 255f, 1f); //sandy brown
        cam9 = new Color( 56f / 255f,  75f / 255f, 79f / 255f, 1f);     //dark slate
        cam10 = new Color(102f / 255f, 133f / 255f, 133f / 255f, 1f); //dull aqua green
        cam11 = new Color(135f / 255f, 169f / 255f, 152f / 255f, 1f);     //light sea gray

        //background colors
        grad1 = new Color (083f / 255f, 178f / 255f, 083f / 255f, 1f);   //grass green
        grad2 = new Color(180f / 255f, 066f / 255f, 066f / 255f, 1f);     //grass red
        grad3 = new Color (027f / 255f, 116f / 255f, 152f / 255f, 1f); //water blue
        grad4 = new Color(123f / 255f, 159f / 255f, 102f / 255f, 1f);   //light green
        grad5 = new Color(143f / 255f, 123f / 255f, 141f / 255f, 1f);     //gray pink
        grad6 = new Color(251f / 255f, 231f / 255f, 166f / 255f, 1f); //sand
        grad7 = new Color( 70f / 255f, 128f / 255f, 107f / 255f, 1f); //green teal
        grad8 = new Color(203f / 255f, 107f / 255f,  69f / 255f, 1f); //rust
        grad9 = new Color( 91f / 255f, 140f / 255f,  90f / 255f, 1f);     //pale green
        grad10 = new Color (152f / 255f,  77f / 255f,  77f / 255f, 1f);    //pale red
        grad11 = new Color( 78f / 255f, 135f / 255f,  83f / 255f, 1f);    //pale dark green
    }

    /// <summary>
    /// Takes the text before the first '-' in the active scene's name, so "4-2" gives 4. When that
    /// text is not an integer, as with "splash", TryParse leaves 0 and neither Set method changes
    /// any color.
    /// </summary>
    int GetWorldNumber()
    {
        Scene scene = SceneManager.GetActiveScene();
        string sceneName = scene.name;
        string[] values = sceneName.Split('-');
        int worldNumb;
        int.TryParse(values[0], out worldNumb);

        return worldNumb;
    }

    public void SetCamera()
    {
        // Uses the first Camera that FindObjectOfType returns; SolidColor makes that camera clear
        // to backgroundColor rather than to a skybox.
        cam = FindObjectOfType<Camera>();
        cam.clearFlags = CameraClearFlags.SolidColor;
        // Worlds 1–11 map to cam1–cam11, and any other number leaves the current background color
        // in place.
        int h = GetWorldNumber();
        if (h == 1)
        {
            cam.backgroundColor = cam1;
        }
        else if (h == 2)
        {
            cam.backgroundColor = cam2;
        }
        else if (h == 3)
        {
            cam.backgroundColor = cam3;
        }
        else if (h == 4)
        {
            cam.backgroundColor = cam4;
        }
        else if (h == 5)
        {
            cam.backgroundColor = cam5;
        }
        else if (h == 6)
        {
            cam.backgroundColor = cam6;
        }
        else if (h == 7)
        {
            cam.backgroundColor = cam7;
        }
        else if (h == 8)
        {
            cam.backgroundColor = cam8;
        }
        else if (h == 9)
        {
            cam.backgroundColor = cam9;
        }
        else if (h == 10)
        {
            cam.backgroundColor = cam10;
        }
        else if (h == 11)
        {
            cam.backgroundColor = cam11;
        }
    }

    public void SetGradient()
    {
        int h = GetWorldNumber();
        // Needs an active object tagged Gradient that carries a SpriteRenderer; the color set here
        // tints that sprite.
        SpriteRenderer sR = GameObject.FindGameObjectWithTag("Gradient").GetComponent<SpriteRenderer>();
        // Same 1–11 mapping as SetCamera, using grad1–grad11.
        if (h == 1)
        {
            sR.color = grad1;
        }
        else if (h == 2)
        {
            sR.color = grad2;
        }
        else if (h == 3)
        {
            sR.color = grad3;
        }
        else if (h == 4)
        {
            sR.color = grad4;
        }
        else if (h == 5)
        {
            sR.color = grad5;
        }
        else if (h == 6)
        {
            sR.color = grad6;
        }
        else if (h == 7)
        {
            sR.color = grad7;
        }
        else if (h == 8)
        {
            sR.color = grad8;
        }
        else if (h == 9)
        {
            sR.color = grad9;
        }
        else if (h == 10)
        {
            sR.color = grad10;
        }
        else if (h == 11)
        {
            sR.color = grad11;
        }
    }
}
