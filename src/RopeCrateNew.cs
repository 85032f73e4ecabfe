using UnityEngine;

/// <summary>
/// Rope piece holding a crate. It follows its node each frame, and a click bursts particles,
/// removes the rope, and detaches the crate by destroying its hinge joint. In the editor scene its
/// physics body and collider are removed.
/// </summary>
public class RopeCrateNew : MonoBehaviour
{
    public Rigidbody2D Crate;
    public Transform ConnectedNode;
    bool _activated;

    void Start()
    {
        if (Application.loadedLevelName == "Editor")
        {
            Destroy(GetComponent<Rigidbody2D>());
            Destroy(GetComponent<BoxCollider2D>());
        }
    }
    void Update()
    {
        // The rope piece copies both position and rotation from the node, so it has no motion of
        // its own.
        transform.position = ConnectedNode.position;
        transform.rotation = ConnectedNode.rotation;
    }

    void OnMouseDown()
    {
        if (!_activated)
        {
            Instantiate(Resources.Load("Particles/RopePartsBurst"), ConnectedNode.position, ConnectedNode.rotation);
            // Destroy is deferred to the end of the frame, so the following lines still run.
            Destroy(gameObject);
            Destroy(Crate.gameObject.GetComponent<HingeJoint2D>());
            _activated = true;
        }
    }
}
