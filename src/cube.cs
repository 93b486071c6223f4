/*
 * Coin cubes remember their start position in Awake; setCoin brings every cube back there, active,
 * and a skater's trigger hides a cube, adds one to the score's count and shows it in three digits.
 */
using UnityEngine;

/// <summary>A coin cube: the skater touching it collects it.</summary>
[System.Serializable]
public class cube : MonoBehaviour
{
	public GameObject attach;
	public Vector3 place;

	public virtual void Awake(){
		place = transform.position;
	}

	//スコアアタック開始時、全てのコインを配置
	public static void setCoin(){
		foreach(cube c in FindObjectsOfType<cube>(true)){
			c.gameObject.SetActive(true);
			c.transform.position = c.place;
		}
	}

	public virtual void OnTriggerEnter(Collider other){
		if(other.gameObject.name != "Skater" || !gameObject.activeSelf) return;
		gameObject.SetActive(false);
		score scoreval = attach.GetComponent<score>();
		scoreval.cubeCnt += 1;
		// Only the last three digits show, e.g. a count of 1234 shows 2, 3 and 4.
		scoreval.uniswfval.setCube(scoreval.cubeCnt/100%10, scoreval.cubeCnt/10%10, scoreval.cubeCnt%10);
		scoreval.skaterval.coinSound();
	}
}
