/*
 * Shows a power-up icon on this object's mesh, which stays hidden until its renderer is enabled.
 * Once shown, for three seconds it swaps in the material chosen by indexTextura, fades that
 * material's alpha in and grows its scale every frame. Awake sets up the object and schedules its
 * destruction four seconds after it wakes, whether or not it was ever shown. Update keeps its
 * state in timer, xAlpha and alphaMinus. Nothing visible happens unless indexTextura is set and
 * the renderer enabled within those four seconds.
 */
using UnityEngine;

public class PowerIconCube : MonoBehaviour
{

    /// <summary>
    /// Seconds the icon has been visible in the current showing; reset to zero when the showing
    /// ends.
    /// </summary>
    float timer;
    /// <summary>
    /// Material choice: 1 speed, 2 gun, 3 width, 4 solid, 5 glue, 6 bottle, 7 ball, 8 special, 9
    /// retract. With 0, the default, or any other value the material is left alone, but the scale
    /// still grows.
    /// </summary>
    public int indexTextura = 0;
    public Material textureGun, textureBall, textureGlue, textureBottle, textureSpeed, textureSpecial, textureWidth, textureSolid, textureRetract;


    private Component meshRender;
    /// <summary>
    /// Alpha written into the material while fading in. It starts at 0 and climbs 0.05 per frame,
    /// so it reaches 1 after about twenty frames, a timing set by frame rate, not seconds.
    /// </summary>
    float xAlpha;
    public Shader shader;
    /// <summary>
    /// Latches true once the drawn alpha reaches 1 and is never cleared, even when a showing ends,
    /// so a second showing does not fade in again.
    /// </summary>
    bool alphaMinus;
    // The material last assigned. Each is assigned once, so the fade keeps writing to the one
    // copy that reading renderer.material makes, and no copy is made per frame. Each frame that
    // copy's colour starts again from the assigned material's, as a fresh copy's would.
    Material shown;

    // Use this for initialization
    void Start()
    {

    }

    void Awake()
    {
        alphaMinus = false;
        // Reading renderer.material gives this object its own copy before the shader is set, so
        // the shared asset is not changed. The shader applies only to this first material; any
        // material Update assigns replaces it.
        gameObject.renderer.material.shader = shader;
        gameObject.transform.position = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y, 0.2f);

        meshRender = GetComponent<MeshRenderer>();
        timer = 0.0f;
        // Starts hidden; Update skips all work until the renderer is enabled.
        GetComponent<MeshRenderer>().renderer.enabled = false;

        // Lifetime counts from Awake, not from when the icon appears, so a showing that starts
        // more than one second after Awake is cut off before its three seconds end.
        Destroy(gameObject, 4.0f);
    }

    // Update is called once per frame
    void Update()
    {
        // While hidden the timer is frozen, so each showing counts from zero.
        if (meshRender.renderer.enabled == true)
        {
            timer += Time.deltaTime;
            // Under 3 s, each frame runs at most one index branch and then grows the scale. A
            // frame landing exactly on 3.0 matches neither test, and the next frame ends the
            // showing.
            if (timer < 3.0f)
            {
                if (indexTextura == 1)
                {
                    if (shown != textureSpeed) meshRender.renderer.material = shown = textureSpeed;
                    // The frame starts from the source material's colour, so the alpha written
                    // last frame does not carry over.
                    meshRender.renderer.material.color = shown.color;
                    // Fade-in trace: frame one draws alpha 0 and raises xAlpha to 0.05, frame two
                    // draws 0.05, and so on until the drawn alpha reaches about 1.
                    if (!alphaMinus)
                    {
                        meshRender.renderer.material.color = new Color(meshRender.renderer.material.color.r, meshRender.renderer.material.color.g, meshRender.renderer.material.color.b, xAlpha);
                        xAlpha += 0.05f;
                    }
                    // After the latch the colour has just been reset from the source material, so
                    // this runs only while that material's own alpha is at least 1; then xAlpha is
                    // drawn and lowered 0.05 each frame. With a source alpha below 1, the icon
                    // shows that alpha for the rest of the showing.
                    if (meshRender.renderer.material.color.a >= 1f)
                    {
                        alphaMinus = true;
                        // On the latching frame xAlpha was already raised once more, so about 1.05
                        // is drawn before it starts to fall.
                        meshRender.renderer.material.color = new Color(meshRender.renderer.material.color.r, meshRender.renderer.material.color.g, meshRender.renderer.material.color.b, xAlpha);
                        xAlpha -= 0.05f;
                    }
                }
                // Indexes 2 to 9 repeat the index 1 steps, each with its own material; a change to
                // one branch has to be made in all nine.
                if (indexTextura == 2)
                {
                    if (shown != textureGun) meshRender.renderer.material = shown = textureGun;
                    meshRender.renderer.material.color = shown.color;
                    if (!alphaMinus)
                    {
                        meshRender.renderer.material.color = new Color(meshRender.renderer.material.color.r, meshRender.renderer.material.color.g, meshRender.renderer.material.color.b, xAlpha);
                        xAlpha += 0.05f;
                    }
                    if (meshRender.renderer.material.color.a >= 1f)
                    {
                        alphaMinus = true;
                        meshRender.renderer.material.color = new Color(meshRender.renderer.material.color.r, meshRender.renderer.material.color.g, meshRender.renderer.material.color.b, xAlpha);
                        xAlpha -= 0.05f;
                    }
                }
                if (indexTextura == 3)
                {
                    if (shown != textureWidth) meshRender.renderer.material = shown = textureWidth;
                    meshRender.renderer.material.color = shown.color;
                    if (!alphaMinus)
                    {
                        meshRender.renderer.material.color = new Color(meshRender.renderer.material.color.r, meshRender.renderer.material.color.g, meshRender.renderer.material.color.b, xAlpha);
                        xAlpha += 0.05f;
                    }
                    if (meshRender.renderer.material.color.a >= 1f)
                    {
                        alphaMinus = true;
                        meshRender.renderer.material.color = new Color(meshRender.renderer.material.color.r, meshRender.renderer.material.color.g, meshRender.renderer.material.color.b, xAlpha);
                        xAlpha -= 0.05f;
                    }
                }
                if (indexTextura == 4)
                {
                    if (shown != textureSolid) meshRender.renderer.material = shown = textureSolid;
                    meshRender.renderer.material.color = shown.color;
                    if (!alphaMinus)
                    {
                        meshRender.renderer.material.color = new Color(meshRender.renderer.material.color.r, meshRender.renderer.material.color.g, meshRender.renderer.material.color.b, xAlpha);
                        xAlpha += 0.05f;
                    }
                    if (meshRender.renderer.material.color.a >= 1f)
                    {
                        alphaMinus = true;
                        meshRender.renderer.material.color = new Color(meshRender.renderer.material.color.r, meshRender.renderer.material.color.g, meshRender.renderer.material.color.b, xAlpha);
                        xAlpha -= 0.05f;
                    }
                }
                if (indexTextura == 5)
                {
                    if (shown != textureGlue) meshRender.renderer.material = shown = textureGlue;
                    meshRender.renderer.material.color = shown.color;
                    if (!alphaMinus)
                    {
                        meshRender.renderer.material.color = new Color(meshRender.renderer.material.color.r, meshRender.renderer.material.color.g, meshRender.renderer.material.color.b, xAlpha);
                        xAlpha += 0.05f;
                    }
                    if (meshRender.renderer.material.color.a >= 1f)
                    {
                        alphaMinus = true;
                        meshRender.renderer.material.color = new Color(meshRender.renderer.material.color.r, meshRender.renderer.material.color.g, meshRender.renderer.material.color.b, xAlpha);
                        xAlpha -= 0.05f;
                    }
                }
                if (indexTextura == 6)
                {
                    if (shown != textureBottle) meshRender.renderer.material = shown = textureBottle;
                    meshRender.renderer.material.color = shown.color;
                    if (!alphaMinus)
                    {
                        meshRender.renderer.material.color = new Color(meshRender.renderer.material.color.r, meshRender.renderer.material.color.g, meshRender.renderer.material.color.b, xAlpha);
                        xAlpha += 0.05f;
                    }
                    if (meshRender.renderer.material.color.a >= 1f)
                    {
                        alphaMinus = true;
                        meshRender.renderer.material.color = new Color(meshRender.renderer.material.color.r, meshRender.renderer.material.color.g, meshRender.renderer.material.color.b, xAlpha);
                        xAlpha -= 0.05f;
                    }
                }
                if (indexTextura == 7)
                {
                    if (shown != textureBall) meshRender.renderer.material = shown = textureBall;
                    meshRender.renderer.material.color = shown.color;
                    if (!alphaMinus)
                    {
                        meshRender.renderer.material.color = new Color(meshRender.renderer.material.color.r, meshRender.renderer.material.color.g, meshRender.renderer.material.color.b, xAlpha);
                        xAlpha += 0.05f;
                    }
                    if (meshRender.renderer.material.color.a >= 1f)
                    {
                        alphaMinus = true;
                        meshRender.renderer.material.color = new Color(meshRender.renderer.material.color.r, meshRender.renderer.material.color.g, meshRender.renderer.material.color.b, xAlpha);
                        xAlpha -= 0.05f;
                    }
                }
                if (indexTextura == 8)
                {
                    if (shown != textureSpecial) meshRender.renderer.material = shown = textureSpecial;
                    meshRender.renderer.material.color = shown.color;
                    if (!alphaMinus)
                    {
                        meshRender.renderer.material.color = new Color(meshRender.renderer.material.color.r, meshRender.renderer.material.color.g, meshRender.renderer.material.color.b, xAlpha);
                        xAlpha += 0.05f;
                    }
                    if (meshRender.renderer.material.color.a >= 1f)
                    {
                        alphaMinus = true;
                        meshRender.renderer.material.color = new Color(meshRender.renderer.material.color.r, meshRender.renderer.material.color.g, meshRender.renderer.material.color.b, xAlpha);
                        xAlpha -= 0.05f;
                    }
                }
                if (indexTextura == 9)
                {
                    if (shown != textureRetract) meshRender.renderer.material = shown = textureRetract;
                    meshRender.renderer.material.color = shown.color;
                    if (!alphaMinus)
                    {
                        meshRender.renderer.material.color = new Color(meshRender.renderer.material.color.r, meshRender.renderer.material.color.g, meshRender.renderer.material.color.b, xAlpha);
                        xAlpha += 0.05f;
                    }
                    if (meshRender.renderer.material.color.a >= 1f)
                    {
                        alphaMinus = true;
                        meshRender.renderer.material.color = new Color(meshRender.renderer.material.color.r, meshRender.renderer.material.color.g, meshRender.renderer.material.color.b, xAlpha);
                        xAlpha -= 0.05f;
                    }
                }

                // Grows 0.5 in x and y per frame, not per second: at 60 frames per second a
                // three-second showing adds about 90 to each axis.
                meshRender.transform.localScale += new Vector3(0.5f, 0.5f, 0.0f);
            }
            else if (timer > 3.0f)
            {
                // Ends the showing. The last scale and material stay in place, so a later showing
                // grows on from there.
                meshRender.renderer.enabled = false;
                timer = 0.0f;
            }
        }
    }
}
