/*
 * Scrolls the material's texture sideways by speed units per second, taking the speed from the
 * object's name for the three star layers and from the inspector otherwise.
 */
using UnityEngine;

public class offsetPlane : MonoBehaviour
{
    Transform _t;
    float amount;
    public float speed;

    void Awake()
    {
        _t = gameObject.transform;
        if (name == "steleAproape")
        {
            speed = 0.1f;
        }
        else if (name == "steleMedii")
        {
            speed = 0.05f;
        }
        else if (name == "steleDeparte")
        {
            speed = 0.01f;
        }
    }

    void Update()
    {

        amount += Time.deltaTime * speed;
        _t.renderer.material.mainTextureOffset = new Vector2(amount, 0);

    }
}
