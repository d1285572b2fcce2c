/*
 * Spawns enemy, guard and health-pack prefabs at designer-placed points. Each method takes an
 * index into one of the per-level point arrays and instantiates its prefab with that point's
 * position and rotation. All enemy levels share the Enemy prefab and all guard levels share the
 * Guard prefab, so the levels differ only in where they spawn.
 */
using UnityEngine;

public class EnemySpwaner : MonoBehaviour {
	public GameObject[] Spwanpoint_Level1 ;
	public GameObject[] SpwanGuards_level1 ;
	public GameObject[] Spwanpoint_Level2 ;
	public GameObject[] SpwanGuards_level2 ;
	public GameObject[] Spwanpoint_Level3 ;
	public GameObject[] SpwanGuards_level3 ;
	public GameObject[] Spwanpoint_Level4 ;
	public GameObject[] SpwanGuards_level4 ;
	public GameObject[] HealthpacketPosition;
	public GameObject HealthPacket;
	public GameObject Enemy ;
	public GameObject Guard ;
	public GameObject player;
	public int indexx ;
	public int index1;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

	/// <summary>
	/// The index must lie within the array's bounds or the access throws IndexOutOfRangeException;
	/// the same holds for every spawn method below.
	/// </summary>
	public void SpwanHealth(int h1)
	{
		Instantiate(HealthPacket , HealthpacketPosition[h1].transform.position , HealthpacketPosition[h1].transform.rotation);
	}
	/// <summary>
	/// The parameter index1 hides the field of the same name, so the field is neither read nor set
	/// here.
	/// </summary>
	public void SpwanGuardLevell(int index1)
	{
		Instantiate(Guard , SpwanGuards_level1[index1].transform.position , SpwanGuards_level1[index1].transform.rotation);
	}
	public void SpwanGuardLevel2(int index1)
	{
		Instantiate(Guard , SpwanGuards_level2[index1].transform.position , SpwanGuards_level2[index1].transform.rotation);
	}
	
	public void SpwanGuardLevel3(int index1)
	{
		Instantiate(Guard , SpwanGuards_level3[index1].transform.position , SpwanGuards_level3[index1].transform.rotation);
	}
	public void SpwanGuardLevel4(int index1)
	{
		Instantiate(Guard , SpwanGuards_level4[index1].transform.position , SpwanGuards_level4[index1].transform.rotation);
	}
	
	public void SpwanLevel1(int index)
	{
		Instantiate(Enemy , Spwanpoint_Level1[index].transform.position , Spwanpoint_Level1[index].transform.rotation);
	}
	public void SpwanLevel2(int index)
	{
		Instantiate(Enemy , Spwanpoint_Level2[index].transform.position , Spwanpoint_Level2[index].transform.rotation);
	}
	public void SpwanLevel3(int index)
	{
		Instantiate(Enemy , Spwanpoint_Level3[index].transform.position , Spwanpoint_Level3[index].transform.rotation);
	}
	public void SpwanLevel4(int index)
	{
		Instantiate(Enemy , Spwanpoint_Level4[index].transform.position , Spwanpoint_Level4[index].transform.rotation);
	}
}
