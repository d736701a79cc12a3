/*
 * Scatters a pool of coin transforms over random spawn points, first after one second and then
 * every 45 seconds, while spinning every pooled coin each frame.
 */
using UnityEngine;
using System.Collections;
using System;

public class CoinsManager : MonoBehaviour {
	
	private Transform[] spawn_positions;
	public Transform[] coins_pool;
	
	void Awake(){
		spawn_positions = GetComponentsInChildren<Transform>();
		InvokeRepeating("SpawnCoins",1,45);
	}
	
	void Update(){
		for(var i = 0; i < coins_pool.Length; i++){
			coins_pool[i].Rotate(new Vector3(1,0,0),5f);
		}
	}
	
	void SpawnCoins(){
		StartCoroutine(spawnCoinsEnum());
	}
	
	IEnumerator spawnCoinsEnum(){
		for(int i = 0; i < 50 ; i++){
			// Each run places the first 50 pool entries, one per frame, and sets each coin's local
			// height to 0.
			coins_pool[i].position = spawn_positions[UnityEngine.Random.Range(0,spawn_positions.Length)].position;
			coins_pool[i].localPosition = new Vector3(coins_pool[i].localPosition.x,0,coins_pool[i].localPosition.z);
			yield return null;
		}
	}
}
