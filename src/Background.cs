/*
 * Builds a long horizontal strip of 100 randomly chosen background sprites under this object, then
 * scrolls the whole strip each frame against the camera's horizontal velocity to create a parallax
 * layer. The camera reference is looked up by name unless the scene is the level editor.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Background : MonoBehaviour
{
    public GameCamera Camera;
    public float SpeedMultiplier;
    float _speed;
    public int Layer;
    public float Distance;
    GameObject _temp;
    List<GameObject> _backgrounds = new List<GameObject>();
    public Sprite[] Env;

    // Use this for initialization
    void Start()
    {
        // Tiles are laid at x = 0, Distance, 2×Distance and so on, so with Distance 10 the strip
        // spans 0 to 990.
        for (int a = 0; a < 100; a++)
        {
            _temp = new GameObject("Background");
            _temp.transform.parent = transform;
            _temp.AddComponent<SpriteRenderer>().sprite = Env[UnityEngine.Random.Range(0, Env.Length)];
            _temp.GetComponent<SpriteRenderer>().sortingOrder = Layer;
            _temp.transform.position = new Vector3((a * Distance), 0, 0);
            _backgrounds.Add(_temp);
        }
        // In the editor scene the Camera field is left as assigned in the inspector.
        if (Application.loadedLevelName != "Editor")
        {
            Camera = GameObject.Find("Camera").GetComponent<GameCamera>();
        }
    }

    // Update is called once per frame
    void Update()
    {
        _speed = Camera.velocity.x;
        // The strip moves opposite to the camera. With camera velocity 4, multiplier 0.5 and a
        // 1/60 s frame, it shifts about 0.033 units left per frame.
        transform.position -= new Vector3(_speed * SpeedMultiplier * Time.deltaTime, 0, 0);
    }
}
