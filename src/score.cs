using UnityEngine;

/// <summary>
/// Counts the points of the run. A trick begun by an ollie (setScoreCount) is settled when the
/// skater is back on ground, bank or pipe; at the result it fills the result screen, stores the
/// record and the coins of the collected cubes, and leads the result to the ad fade.
/// </summary>
[System.Serializable]
public class score : MonoBehaviour
{
	public float turn;
	public float comboNum;
	public int cubeCnt;
	public bool calFlg;
	public bool flgMethod;
	public bool flgTail;
	public bool flgNose;
	public bool flgSmooth;
	public bool flgMoreRail;
	public int airFromPos;
	public int total;
	public int COIN_PER_CUBE = 10;
	public int resultStep;

	public GameObject subcam;
	public skater skaterval;
	public uniswf uniswfval;
	public timer timerval;

	public virtual void Awake(){
		skaterval = GetComponent<skater>();
		timerval = GetComponent<timer>();
		uniswfval = subcam.GetComponent<uniswf>();
	}

	//オーリー成功でトリックの計算開始
	public virtual void setScoreCount(){
		calFlg = true;
		turn = 0;
		flgMethod = false;
		flgTail = false;
		flgNose = false;
		flgSmooth = false;
	}

	public virtual void setAir(int fromPos){
		airFromPos = fromPos;
	}

	public virtual void Update(){
		int pos = skaterval.flgPos;
		if(calFlg && (pos == skaterval.POS_GROUND || pos == skaterval.POS_BANK || pos == skaterval.POS_PIPE)) settle();
		if(uniswfval.result.x == uniswfval.x_result) result();
	}

	/// <summary>
	/// Points of one trick: 100 for the ollie, the spin's degrees to the ten, 300 for a tail or
	/// nose press, 200 for a method, 500 for a smooth landing, all times the combo when above 1.
	/// A tumble scores nothing.
	/// </summary>
	public virtual void settle(){
		if(!skaterval.Anim["tumble"].enabled){
			int add = 100 + (int)(Mathf.Abs(turn) / 10) * 10;
			if(flgTail || flgNose) add += 300;
			if(flgMethod) add += 200;
			if(flgSmooth) add += 500;
			if(comboNum > 1) add *= (int)comboNum;
			total = total + add > 99999 ? 99999 : total + add;
			uniswfval.setAdd(add/10000%10, add/1000%10, add/100%10, add/10%10, add%10, add >= 3000 ? 1 : 0);
			uniswfval.setCombination((int)comboNum);
			uniswfval.setScore(total/10000%10, total/1000%10, total/100%10, total/10%10, total%10);
		}
		calFlg = false;
		turn = 0;
		comboNum = 0;
		flgMethod = false;
		flgTail = false;
		flgNose = false;
		flgSmooth = false;
	}

	/// <summary>
	/// Drives the result clip, which has no frame scripts: fills it once, holds it at 78 and at 103
	/// for onResult's taps, and starts the ad fade once 113 has played out.
	/// </summary>
	public virtual void result(){
		int frm = uniswfval.getResultFrame();
		if(resultStep == 0){
			putResult();
			resultStep = 1;
		}
		if(resultStep == 1 && frm >= 78){
			uniswfval.setResultFrame(78, 0);
			resultStep = 2;
		}else if(resultStep == 2 && frm >= 88){
			resultStep = 3;
		}else if(resultStep == 3 && frm >= 103){
			uniswfval.setResultFrame(103, 0);
			resultStep = 4;
		}else if(resultStep == 4 && frm >= 113){
			resultStep = 5;
		}else if(resultStep == 5 && frm >= 123){
			resultStep = 6;
			uniswfval.adStart();
		}
	}

	public virtual void putResult(){
		string mode = uniswfval.mode;
		int num = total;
		if(mode == "timeattack") num = timerval.rec;
		else if(mode == "across") num = (int)uniswfval.distance;
		else if(mode == "downhill") num = (int)uniswfval.spinSum;
		uniswfval.setResultScore(num/10000%10, num/1000%10, num/100%10, num/10%10, num%10);
		int coin = cubeCnt * COIN_PER_CUBE;
		uniswfval.setResultCoin(coin/100%10, coin/10%10, coin%10, string.Empty);
		int classnum = uniswfval.setResultClass(num);
		if(mode == "tutorial" || mode == "scoreattack") earnBonus(classnum);
		if(mode != "freeride" && GameData.setParkRecord(num)) uniswfval.res_new.gotoAndStop(2);
		if(coin > 0) GameData.setCoinFluct(coin);
	}

	/// <summary>
	/// The park's first bonus not yet got, in t/b, a, s order: class 5 reaches the tutorial's t or a
	/// park's b, 6 reaches a and 7 reaches s. At most one a run; setBonus plays it at the result.
	/// </summary>
	public virtual void earnBonus(int classnum){
		int first = new int[] {0, 0, 1, 4, 7, 10, 13, 16, 20}[ShopScreen.desidePark];
		int count = uniswfval.mode == "tutorial" ? 1 : 3;
		for(int i = 0; i < count && classnum >= 5 + i; i++){
			if(GameData.gotBonus[first + i] == 0){
				uniswfval.isBonus = first + i;
				GameData.setGotBonus(first + i);
				return;
			}
		}
	}

	//中断時：スコアアタックでは獲得済みのコインを保持
	public virtual void getCoinByInterrupt(){
		if(cubeCnt > 0) GameData.setCoinFluct(cubeCnt * COIN_PER_CUBE);
	}
}
