/*
 * After animation each frame, points the spine bone at the target while the target is active and
 * the player is awake, overriding the animated pose.
 */
using UnityEngine;

public class PejeRotation : MonoBehaviour
{
    public Transform target;
    private Animator anim;
    private Transform chest;
    void Start()
    {
        anim = GetComponent<Animator>();
        chest = anim.GetBoneTransform(HumanBodyBones.Spine);
    }

    private void LateUpdate()
    {
        if (target.gameObject.activeInHierarchy && !PlayerData.instance.isSleeping)
        {
            chest.LookAt(target);
        }

    }
}
