using UnityEngine;

/// <summary>
/// Pump toggled by click outside the editor and always on in the editor. Each frame it copies
/// Activated into the TrailWater on Pump and aims the emission from this object toward Pump.
/// </summary>
public class WaterPump : MonoBehaviour
{
    public GameObject Pump;
    public float Power;
    TrailWater _trailWater;
    public bool Activated;

    void Start()
    {
        _trailWater = Pump.GetComponent<TrailWater>();

        if (Application.loadedLevelName == "Editor")
        {
            Activated = true;
        }
    }
    void OnMouseDown()
    {
        if (Application.loadedLevelName != "Editor")
        {
            Activated = !Activated;
        }
    }
    void Update()
    {
        _trailWater.Emission = Activated;
        // With Pump 3 units to the right and Power 200, StartForce is (200, 0). The direction is
        // normalized, so distance does not change strength.
        _trailWater.StartForce = (Pump.transform.position - transform.position).normalized * Power;
    }
}
