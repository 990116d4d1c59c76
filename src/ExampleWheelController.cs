/*
 * Spins a Rigidbody around its local X axis while an arrow key is held, and feeds the clamped spin
 * rate to a material property that drives a motion effect.
 */
using UnityEngine;

public class ExampleWheelController : MonoBehaviour
{
    public float             acceleration;
    public Renderer          motionVectorRenderer;
    Rigidbody                m_Rigidbody;

    void Start()
    {
        m_Rigidbody = GetComponent<Rigidbody>();
        m_Rigidbody.maxAngularVelocity = 100f;
    }

    void Update()
    {
        if (Input.GetKey(KeyCode.UpArrow))
            m_Rigidbody.AddRelativeTorque(new Vector3(-1f * acceleration, 0f, 0f), ForceMode.Acceleration);
        else if (Input.GetKey(KeyCode.DownArrow))
            m_Rigidbody.AddRelativeTorque(new Vector3( 1f * acceleration, 0f, 0f), ForceMode.Acceleration);

        // With the cap of 100 set in Start, this value stays roughly within -1..1; an x velocity
        // of -50 gives 0.5, which is clamped to 0.25.
        float rotationSpeed = -(m_Rigidbody.angularVelocity.x / 100f);

        if (motionVectorRenderer)
            motionVectorRenderer.material.SetFloat(Uniforms._MotionAmount, Mathf.Clamp(rotationSpeed, -0.25f, 0.25f));
    }

    /// <summary>
    /// Caches the shader property ID once, so Update avoids a string lookup every frame.
    /// </summary>
    static class Uniforms
    {
        internal static readonly int _MotionAmount = Shader.PropertyToID("_MotionAmount");
    }
}
