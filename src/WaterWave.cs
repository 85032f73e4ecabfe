/*
 * Scrolls the texture horizontally at WaveSpeed per second, after a slight vertical offset set at
 * start.
 */
using UnityEngine;

public class WaterWave : MonoBehaviour
{
	public float WaveSpeed;
	

	void Start()
	{		
	
		renderer.material.mainTextureOffset = new Vector2(0, .01f);
		

		
	}
	
	void Update()
	{	

	renderer.material.mainTextureOffset += new Vector2(WaveSpeed * Time.deltaTime, 0);
		
		
	}
	
}
