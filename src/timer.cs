using UnityEngine;

/// <summary>
/// s is the seconds left of a score-attack run, counted down and shown on the HUD; in time attack
/// it is the time since the countdown, kept in hundredths as rec. Other modes leave it until the
/// code sets it below 0, which ends the run.
/// </summary>
[System.Serializable]
public class timer : MonoBehaviour
{
	public float s;
	public float runLength = 60;
	public int rec;

	public GameObject subcam;
	public uniswf uniswfval;

	public virtual void Awake(){
		uniswfval = subcam.GetComponent<uniswf>();
	}

	public virtual void Start(){
		s = 0;
		rec = 0;
		if(uniswfval.mode == "scoreattack") s = runLength;
	}

	public virtual void Update(){
		if(!(s >= 0)) return;
		if(uniswfval.mode == "scoreattack"){
			s -= Time.deltaTime;
			int left = s > 0 ? Mathf.CeilToInt(s) : 0;
			uniswfval.setTime(left/100%10, left/10%10, left%10);
		}else if(uniswfval.mode == "timeattack" && uniswfval.countdown.currentFrame > 90){
			s += Time.deltaTime;
			rec = (int)(s * 100);
			uniswfval.setRecord(rec/10000%10, rec/1000%10, rec/100%10, rec/10%10, rec%10);
		}
	}
}
