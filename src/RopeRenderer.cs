using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Draws a rope as a line through the child nodes "rope_fragment0" to "rope_fragment{chains-1}".
/// The nodes are found once in Start, and the vertices follow them every frame.
/// </summary>
public class RopeRenderer : MonoBehaviour
{

    LineRenderer lr;
    public int chains = 17;
    List<GameObject> nodes = new List<GameObject>();
    // Use this for initialization
    void Start()
    {
        lr = GetComponent<LineRenderer>();
        // The vertex count must match the node list size, because Update writes one vertex per
        // node.
        lr.SetVertexCount(chains);

        for (var i = 0; i < chains; i++)
        {
            nodes.Add(transform.FindChild("rope_fragment" + i.ToString()).gameObject);
        }
    }

    void Update()
    {
        for (var i = 0; i < chains; i++)
        {
            // Each vertex is offset 2 units toward negative z from its node.
            lr.SetPosition(i, nodes[i].transform.position + new Vector3(0,0,-2));
        }
    }
}
