/*
 * Spins the assigned skybox material by writing an angle to _Rotation that grows by rotateSpeed
 * per second and wraps to 0 at 360.
 */
using UnityEngine;

public class SkyboxRotation : MonoBehaviour
{
    public Material skybox;
    public float rotateSpeed;
    float rotationVal;

    private void Update()
    {
        rotationVal += Time.deltaTime * rotateSpeed;
        if (rotationVal >= 360.0f) {
            rotationVal = 0.0f;
        }
        skybox.SetFloat("_Rotation", rotationVal);
    }
}
