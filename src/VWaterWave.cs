/*
 * Finds the scene object named WaterWave and caches its Animator when InitData runs.
 */
using UnityEngine;

public class VWaterWave : LSingleton<VWaterWave>
{
	private GameObject WaterWaveObj;
	private Animator _Animator;
	public void InitData()
	{
       WaterWaveObj = GameObject.Find("WaterWave");
	   _Animator = WaterWaveObj.GetComponent<Animator>();
	}

}
