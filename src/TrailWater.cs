using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Emits water particles while Emission is on, at EmissionRate per second. Each particle is a new
/// object with a trail, WaterBlob, rigidbody, timed Destroy component, optional circle collider and
/// an initial StartForce push. WaterPump sets Emission and StartForce each frame. Particles are
/// parented under the object named "Environment".
/// </summary>
public class TrailWater : MonoBehaviour
{
    public Material Trail;
    private GameObject _parent;
    /// <summary>
    /// Hidden from the inspector because WaterPump overwrites this every frame.
    /// </summary>
    [HideInInspector]
    public Vector2 StartForce;
    public bool UseCollider;
    public GameObject WaterBlobs;
    public float ColliderRadius;
    private LineRenderer Lr;
    [HideInInspector]
    public bool Emission;

    /// <summary>
    /// Private and always "Environment", so the null checks on it always pass.
    /// </summary>
    private string _parentName = "Environment";
    public string ParticleName = "Particle";
    public float GravityScale = 1;
    public float Mass = 0.1f;
    public float LifeTime = 5;
    public int EmissionRate = 50;
    public Vector2 ParticleSize = new Vector2(1f, 1f);
    public string SortingLayer = "default";

    private void Start()
    {
        // The first Emit runs synchronously up to its yield, before _parent is looked up on the
        // next line.
        StartCoroutine(Emit());
        if (_parentName != null)
        {
            _parent = GameObject.Find(_parentName);
        }
    }

    /// <summary>
    /// Each call checks Emission, waits, then starts a fresh Emit and ends, so only one Emit runs
    /// at a time. Emission is re-checked on every tick.
    /// </summary>
    private IEnumerator Emit()
    {
        if (Emission)
        {
            var _particle = new GameObject(ParticleName);
            _particle.layer = 16;
            _particle.transform.position = transform.position;
            if (_parentName != null)
            {
                _particle.transform.parent = _parent.transform;
            }

            _particle.transform.localScale = ParticleSize;
            _particle.AddComponent<TrailRenderer>().material = Trail;

            _particle.GetComponent<TrailRenderer>().autodestruct = true;
            _particle.GetComponent<TrailRenderer>().startWidth = 0.1f;
            _particle.GetComponent<TrailRenderer>().endWidth = 0.1f;
            _particle.GetComponent<TrailRenderer>().time = 0.5f;

            _particle.AddComponent<WaterBlob>().WaterBlobs = WaterBlobs;
            _particle.AddComponent<Rigidbody2D>();
            _particle.GetComponent<Rigidbody2D>().gravityScale = GravityScale;
            _particle.GetComponent<Rigidbody2D>().mass = Mass;
            // The particle's lifetime comes from LifeTime through the Delay of the added Destroy
            // component.
            _particle.AddComponent<Destroy>().Delay = LifeTime;


            // StartForce is applied once as a single push.
            _particle.rigidbody2D.AddForce(StartForce);

            if (UseCollider)
            {
                // The collider is only added when UseCollider is set, with ColliderRadius as its
                // size.
                _particle.AddComponent<CircleCollider2D>().radius = ColliderRadius;
                _particle.GetComponent<CircleCollider2D>().center = new Vector2(0f,0f);
            }
        }
        // With EmissionRate 50 the wait is 0.02 s. Waits resume on frames, so at lower frame rates
        // fewer particles are emitted.
        yield return new WaitForSeconds(1f / EmissionRate);
        StartCoroutine(Emit());
    }
}
