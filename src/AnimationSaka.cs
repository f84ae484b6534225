using UnityEngine;

/// <summary>
/// The camera over the hand: it moves over its Target.
/// </summary>
public class AnimationSaka : MonoBehaviour
{
    public Transform Target;

    void Update()
    {
        if (Target != null)
            transform.position = new Vector3(Target.position.x, Target.position.y, transform.position.z);
    }
}
