/*
 * Simulates the player's skater each frame on top of a Unity Rigidbody. Outside callers invoke the
 * trg* methods, which store a movement code in flgTrg and an ollie code in flgTrgOllie. Update
 * then runs the matching push, turn, brake, ollie and spin methods, limits velocity on surfaces,
 * and switches animations and sounds. flgPos holds the surface state: ground, bank, pipe, rail,
 * ollie, or POS_NO while falling. railEnter, railCommonStay, railExit and randing move flgPos
 * between these states. randing also clears the triggers and ollieForceCnt, so the next ollie
 * starts its takeoff setup again.
 */
using UnityEngine;
[System.Serializable]
public class skater : MonoBehaviour
{
	/// <summary>
	/// Awake fills all of these references by scene lookup, so any values set in the inspector are
	/// overwritten.
	/// </summary>
	public GameObject Skater;
	public GameObject SkaterModel;
	public GameObject Spark;
	public GameObject SoundObj;
	public oto_skate oto;
	public Rigidbody Rigid;
	public Transform Trans;
	public Animation Anim;
 
	//ゲーム数値
	public float SPEED;
	/// <summary>
	/// These are derived once from SPEED during the first setup in Update. SPEED and SPEED_MIDDLE
	/// are push force scales. SPEED_MAX is a velocity magnitude cap, not a force.
	/// </summary>
	public float SPEED_MIDDLE;
	public float SPEED_LOW;
	public float SPEED_MAX;
	public float OLLIE_HEIGHT;
	/// <summary>
	/// SPIN is the base spin rate in degrees per 1/60 s. SPIN_MIN is the point at which a spin's
	/// own deceleration stops growing. spinOrigin keeps the raw spin parameter.
	/// </summary>
	public float SPIN;
	public float SPIN_MIN;
	public float spinOrigin;
 
	//地面・バンク・ハーフパイプ・レールの状態
	public int flgPos = 1;
	/// <summary>
	/// flgPos starts at 1, which equals POS_GROUND. ollieFromPos records flgPos at takeoff so
	/// scoring and the rail takeoff speed can use it.
	/// </summary>
	public int ollieFromPos;
	public bool flgAir;
	/// <summary>
	/// POS_NO has no initializer, so it is 0 unless set in the inspector. Every state check treats
	/// it as free fall, where pushing, turning and braking are refused.
	/// </summary>
	public int POS_NO;
	public int POS_GROUND = 1;
	public int POS_BANK = 2;
	public int POS_PIPE = 3;
	public int POS_RAIL = 4;
	public int POS_OLLIE = 5;
 
	//トリック時移動,回転
	public float spd;
	/// <summary>
	/// sr is recomputed each Update as yaw + 180 and sets push direction. lowSR is sr shifted for
	/// angled pushes.
	/// </summary>
	public float sr;
	public float lowSR;
	/// <summary>
	/// These hold the accumulated slowdown for yaw spins (S), flips (F) and model spins (C). They
	/// are zeroed at each takeoff.
	/// </summary>
	public float decelerateS;
	public float decelerateF;
	public float decelerateC;
	public int turnCnt;
	public float rotRat;
	/// <summary>
	/// These sum the sideways air-steering force applied during one ollie, and cap it. Update
	/// clears both whenever flgPos is not POS_OLLIE.
	/// </summary>
	public float addSpdR;
	public float addSpdL;
 
	public bool flgTurnL;
	public bool flgTurnR;
	public bool flgBrake;
	/// <summary>
	/// ollieNum cycles through the grab animations and is reset to 0 after "tail". railNum picks
	/// the rail pose, from 1 to 4. sitCount counts plain rail entries toward the sitting pose.
	/// </summary>
	public int ollieNum;
	public int railNum;
	public int sitCount;
 
	//レール侵入時の速度、方向保存
	public float enterSpeedZ;
	public float enterSpeedX;
	public float enterSpeedZplus;
	public float enterSpeedXplus;
	public float enterPosY;
	public float enterSr;

	/// <summary>
	/// These trigger codes stay set across frames, so Update repeats the action every frame until
	/// releaseTrg or a toggle clears them.
	/// </summary>
	public int flgTrg;
	public int flgTrgOllie;
	public int preFlgTrg;
	public int preFlgTrgOllie;
	public float ollieForceCnt;	//rigidbodyにオーリーの力を加えたフレームカウント。

	public UnityScript.Lang.Array logTimeAry = new UnityScript.Lang.Array();
	public UnityScript.Lang.Array logPosAry = new UnityScript.Lang.Array();
	public UnityScript.Lang.Array logRotAry = new UnityScript.Lang.Array();
	public UnityScript.Lang.Array logSpdAry = new UnityScript.Lang.Array();
	public UnityScript.Lang.Array logTrgTimeAry = new UnityScript.Lang.Array();
	public UnityScript.Lang.Array logPushAry = new UnityScript.Lang.Array();
	public UnityScript.Lang.Array logOllieAry = new UnityScript.Lang.Array();
 
	/// <summary>
	/// Start assigns these codes. Movement codes use 0 to 6 and ollie codes use 101 to 109, so
	/// flgTrg and flgTrgOllie values never overlap.
	/// </summary>
	public int TRIGGER_NO;
	public int TRIGGER_PUSH;
	public int TRIGGER_PUSHLEFT;
	public int TRIGGER_PUSHRIGHT;
	public int TRIGGER_LEFT;
	public int TRIGGER_RIGHT;
	public int TRIGGER_BACK;
 
	//オーリーのトリガー
	public int TRIGGER_OLLIE;
	public int TRIGGER_OLLIELEFT;
	public int TRIGGER_OLLIERIGHT;
	public int TRIGGER_OLLIEFRONT;
	public int TRIGGER_OLLIEBACK;
	public int TRIGGER_OLLIEFRONTLEFT;
	public int TRIGGER_OLLIEFRONTRIGHT;
	public int TRIGGER_OLLIEBACKLEFT;
	public int TRIGGER_OLLIEBACKRIGHT;
 
	/// <summary>
	/// Update reuses these as scratch values for the heading correction pass.
	/// </summary>
	public float velX;
	public float velZ;
	public float velOri;
	public float ori;
	public float sinOri;
	public float cosOri;
	public float gap;
 
	/// <summary>
	/// cntShortSpin counts short-spin landings for the long-press hint. railOverlapCnt counts rails
	/// currently touched and is capped at 2 in railEnter. The add* fields hold the components of
	/// the last push force.
	/// </summary>
	public int cntShortSpin;
	public int flgPushCnt;
	public int railOverlapCnt;
	public float addX;
	public float addZ;
	public float addY;
	public float addYx;
	public float addYz;

	/// <summary>
	/// turnRatioByBtn is the turn rate given by the last trgLeft or trgRight call. setup resets it
	/// to 1.
	/// </summary>
	public float turnRatioByBtn;
	public float sideSpeed;
	public float forwardSpeed;
 
	public GameObject subcam;
	public uniswf uniswfval;
	public score scoreval;
	public timer timerval;
	
	/// <summary>
	/// subcam must carry a uniswf component, and this object must also carry score and timer
	/// components. The scene needs objects named "Skater", "SkaterModel" and "SE", plus one tagged
	/// "Sparks".
	/// </summary>
	public virtual void Awake(){
		uniswfval = subcam.GetComponent<uniswf>();
		scoreval = GetComponent<score>();
		timerval = GetComponent<timer>();
		Skater = GameObject.Find("Skater");
		SkaterModel = GameObject.Find("SkaterModel");
		Spark = GameObject.FindWithTag("Sparks");
		SoundObj = GameObject.Find("SE");
		oto = SoundObj.GetComponent<oto_skate>();
		Rigid = Skater.GetComponent<Rigidbody>();
		Trans = Skater.transform;
		Anim = SkaterModel.GetComponent<Animation>();
		// These values of 10 act as a sentinel. Update's setup block runs while SPEED still equals
		// 10, then replaces them with values computed from the player's parameters.
		SPEED = 10;
		OLLIE_HEIGHT = 10;
		SPIN = 10;
	}
 
	//独自の関数
 
	//スクリプトスタートで呼ばれる
	public virtual void Start ()
	{	
	print("Skater.Start()");
		// This is only an initial value, because Update overwrites sr every frame.
		sr = 90;
 
		//トリガー
		TRIGGER_NO = 0;
		TRIGGER_PUSH = 1;
		TRIGGER_PUSHLEFT = 2;
		TRIGGER_PUSHRIGHT = 3;
		TRIGGER_LEFT = 4;
		TRIGGER_RIGHT = 5;
		TRIGGER_BACK = 6;

		//オーリー
		TRIGGER_OLLIE = 101;
		TRIGGER_OLLIELEFT = 102;
		TRIGGER_OLLIERIGHT = 103;
		TRIGGER_OLLIEFRONT = 104;
		TRIGGER_OLLIEBACK = 105;

		TRIGGER_OLLIEFRONTLEFT = 106;
		TRIGGER_OLLIEFRONTRIGHT = 107;
		TRIGGER_OLLIEBACKLEFT = 108;
		TRIGGER_OLLIEBACKRIGHT = 109;
		
		//rigidbody時用
		ollieForceCnt = 0;
	}
 
	//毎フレーム呼ばれる
	public virtual void Update()
	{
		//スケーター初期化----------------------------------------------------
		if(Time.time > 0.1f && SPEED == 10){
			// Setup runs after 0.1 s of game time and is not repeated, because SPEED leaves 10.
			// For example, push 100 gives SPEED 480, SPEED_MIDDLE 336 and SPEED_MAX (432 + 120) /
			// 100 = 5.52. Ollie 100 gives OLLIE_HEIGHT 480. Spin 100 gives SPIN 7 and SPIN_MIN
			// 5.25.
			SPEED       = GameData.getCurrentParam("push")*1.2f+360;
			OLLIE_HEIGHT= GameData.getCurrentParam("ollie")*3.6f+120;
			SPIN        = GameData.getCurrentParam("spin") /50+5;
			spinOrigin  = GameData.getCurrentParam("spin");
			SPEED_MIDDLE= SPEED * 0.7f;
			SPEED_MAX   = ( SPEED * 0.90f + 120 ) / 100;
			SPIN_MIN    = SPIN * 3 / 4;
			
			Vector3 iPos = new Vector3(0, 0, 0);
			Vector3 iRot = new Vector3(0, 0, 0);
			// Random.value * 4 lies in [0, 4] and is rounded. 0 and 4 each cover only half a unit,
			// so they share the first spawn point, and each of the four points gets about a
			// quarter of the chances.
			float rndNum = Mathf.Round(Random.value*4);
			//ステージ初期位置
			if(ShopScreen.desidePark == ShopScreen.DESIDE_TUTOR){
				// The tutorial, time attack, across and downhill parks each have a single fixed
				// start, so rndNum is ignored for them.
				iPos = new Vector3(95.52f, 11, 13.76f);		//土台中央
				iRot = new Vector3(0,100,0);								//南面
			}
			else if(ShopScreen.desidePark == ShopScreen.DESIDE_SUNNY){
				if(rndNum == 0||rndNum == 4) {iPos = new Vector3(64.8f, 4.4f, 17.4f);		iRot = new Vector3(0,135,0);}			//南東
				else if(rndNum == 1)		{iPos = new Vector3(10.68f, 4.4f, 17.8f);		iRot = new Vector3(0,225,0);}			//南西
				else if(rndNum == 2)		{iPos = new Vector3(10.68f, 4.4f,  74.11f);		iRot = new Vector3(0,315,0);}			//北西
				else if(rndNum == 3)		{iPos = new Vector3(65.4f,  4.4f,  74.11f);		iRot = new Vector3(0,45 ,0);}			
			}
			else if(ShopScreen.desidePark == ShopScreen.DESIDE_NIGHT){
				if(rndNum == 0||rndNum == 4){iPos = new Vector3(49.46f, 4.16f,	4.54f);	iRot = new Vector3(0,180,0);}
				else if(rndNum == 1)		{iPos = new Vector3(49.46f, 4.16f,	34.24f);	iRot = new Vector3(0,0  ,0);}
				else if(rndNum == 2)		{iPos = new Vector3(7.85f,  4.16f,	155.55f-100);	iRot = new Vector3(0,315,0);}
				else if(rndNum == 3)		{iPos = new Vector3(92.14f, 4.16f,	155.55f-100);	iRot = new Vector3(0,45 ,0);}
			}

			else if(ShopScreen.desidePark == ShopScreen.DESIDE_BIG){
				if(rndNum == 0||rndNum == 4){iPos = new Vector3(77.44f, 0.6f,	19);		iRot = new Vector3(0,180  ,0);}
				else if(rndNum == 1)		{iPos = new Vector3(42.00f-15, 0.6f,	18);		iRot = new Vector3(0,228,0);}
				else if(rndNum == 2)		{iPos = new Vector3(30.00f+6, 0.6f,	99);		iRot = new Vector3(0,0,0);}
				else if(rndNum == 3)		{iPos = new Vector3(108.6f, 0.6f,	110);		iRot = new Vector3(0,22 ,0);}
			}
			else if(ShopScreen.desidePark == ShopScreen.DESIDE_SEA){
				if(rndNum == 0||rndNum == 4){iPos = new Vector3(131.00f+3, 1.5f,	140.00f+2);		iRot = new Vector3(0,90  ,0);}
				else if(rndNum == 1)		{iPos = new Vector3(100.00f+8, 1.5f,	200);			iRot = new Vector3(0,0,0);}
				else if(rndNum == 2)		{iPos = new Vector3(13.00f,    1.5f,	100.00f+8);		iRot = new Vector3(0,180,0);}
				else if(rndNum == 3)		{iPos = new Vector3(13.00f,    5.6f,	160.00f+5);		iRot = new Vector3(0,270 ,0);}
			}
			else if(ShopScreen.desidePark == ShopScreen.DESIDE_STEEL){
				if(rndNum == 0||rndNum == 4){iPos = new Vector3(150.00f,   1.3f, 70.00f);		iRot = new Vector3(0,135,0);}
				else if(rndNum == 1)		{iPos = new Vector3(140.00f, 1.3f, 150.00f);		iRot = new Vector3(0,45,0);}
				else if(rndNum == 2)		{iPos = new Vector3(60.00f,   1.3f, 150.00f);		iRot = new Vector3(0,315,0);}
				else if(rndNum == 3)		{iPos = new Vector3(60.00f,   1.3f, 60.00f);		iRot = new Vector3(0,225 ,0);}
			}				
			else if(ShopScreen.desidePark == ShopScreen.DESIDE_GARDEN){
				// In this park, values 0/4 and 2 give the same spawn, as do 1 and 3, so only two
				// distinct starts occur.
				if(rndNum == 0||rndNum == 4){iPos = new Vector3(147.00f, 26.00f, 100.00f);		iRot = new Vector3(0,225,0);}
				else if(rndNum == 1)		{iPos = new Vector3(147.00f, 26.00f, 147.00f+12);  	iRot = new Vector3(0,315,0);}
				else if(rndNum == 2)		{iPos = new Vector3(147.00f,  26.00f, 100.00f);  	iRot = new Vector3(0,225,0);}
				else if(rndNum == 3)		{iPos = new Vector3(147.00f, 26.00f, 147.00f+12);  	iRot = new Vector3(0,315 ,0);}
			}
			else if(ShopScreen.desidePark == ShopScreen.DESIDE_UPPER){
				if(rndNum == 0||rndNum == 4){iPos = new Vector3(196.80f, 5.50f, 225.00f);			iRot = new Vector3(0,0,0);}
				else if(rndNum == 1)		{iPos = new Vector3(196.80f, 5.50f, 171.00f);  			iRot = new Vector3(0,180,0);}
				else if(rndNum == 2)		{iPos = new Vector3(172.00f, 5.50f, 198.00f);  			iRot = new Vector3(0,270,0);}
				else if(rndNum == 3)		{iPos = new Vector3(222.00f, 5.50f, 198.00f);  			iRot = new Vector3(0,90 ,0);}
			}
			else if(ShopScreen.desidePark == ShopScreen.DESIDE_TIMEATTACK){
				iPos = new Vector3(87.201f,31.563f,69.1f);  iRot = new Vector3(0,270 ,0);
			}
			else if(ShopScreen.desidePark == ShopScreen.DESIDE_ACROSS){
				iPos = new Vector3(66.880f,0.55f,141.991f);  iRot = new Vector3(0,270 ,0);
			}
			else if(ShopScreen.desidePark == ShopScreen.DESIDE_DOWNHILL){
				iPos = new Vector3(214.1f,1.3f,93.8f);  iRot = new Vector3(0,180 ,0);
			}
			
			// Triggers, surface state and velocities are cleared before teleporting, so no input
			// or momentum carries into the start.
			flgTrgOllie = TRIGGER_NO;
			flgTrg = TRIGGER_NO;
			flgPos = POS_GROUND;
			Anim.Stop();
			Rigid.angularVelocity = Vector3.zero;
			Rigid.velocity = Vector3.zero;
			if(ShopScreen.desidePark != null){
				// If desidePark matches none of the parks above, iPos and iRot stay zero and the
				// skater is placed at the world origin.
				Trans.position = iPos;
				Trans.eulerAngles = iRot;
			}
			turnRatioByBtn = 1;	//旋回比を最大に
			//アイドル用---------------------------------------------
			if(ShopScreen.desidePark == ShopScreen.DESIDE_TIMEATTACK) Anim.Play("idle");
			else											Anim.Play("start");
		}
		
		//--------------------------------------------------------------------
		Rigid.angularVelocity = Vector3.zero;
		// Angular velocity is zeroed every frame, so yaw changes only through Trans.Rotate calls.
		// sr is yaw plus 180; for example, yaw 90 gives sr 270.
		sr = Trans.rotation.eulerAngles.y + 180;	//現在方角
		//前に滑走していて空中・レールでないとき
		
		if (flgPos != POS_OLLIE && flgPos != POS_NO && flgPos != POS_RAIL){
			// On surfaces, the speed is first capped at SPEED_MAX and then the sideways part is
			// removed. For example, facing +Z with velocity (3, 0, 4): the magnitude 5 is under
			// 5.52, side speed is 3, and the velocity becomes (0, 0, 4).
			Rigid.velocity = Vector3.ClampMagnitude(Rigid.velocity, SPEED_MAX);			//rigidbody.velocity水増し阻止
			sideSpeed = Vector3.Dot(Rigid.velocity, Trans.right);							//横方向速度
			Rigid.velocity = Rigid.velocity - Trans.right * sideSpeed;					//横方向滑走フィックス
		}
		// Measured after the correction, so push() and the animation speed use the limited
		// velocity.
		forwardSpeed = Vector3.Dot(Rigid.velocity, Trans.forward);		//前方向速度
		spd = Rigid.velocity.magnitude;													//スピード
		
		//トリガーが入っているとき
		if (flgTrg == TRIGGER_PUSH)	// space
		{
			// The else-if chain runs at most one movement action per frame. The ollie chain below
			// is separate, so a push and an ollie can run in the same frame.
			if (flgPos != POS_NO) push();
		}
		else if (flgTrg == TRIGGER_PUSHLEFT) pushLeft();
		else if (flgTrg == TRIGGER_PUSHRIGHT) pushRight();
		else if (flgTrg == TRIGGER_LEFT) left();
		else if (flgTrg == TRIGGER_RIGHT) right();
		else if (flgTrg == TRIGGER_BACK) brake();
		//オーリー
		if (flgTrgOllie == TRIGGER_OLLIE)
		{
			// ollie() sets flgPos to POS_OLLIE, and isCanOllie stays true in that state. So while
			// the trigger is held, ollie() keeps adding lift and the spin methods keep rotating
			// every frame.
			if (isCanOllie()) ollie();
		}
		else if (flgTrgOllie == TRIGGER_OLLIELEFT)
		{
			if (isCanOllie()){
				ollie();
				spinLeft();
			}
		}
		else if (flgTrgOllie == TRIGGER_OLLIERIGHT)
		{
			if (isCanOllie()){
				ollie();
				spinRight();
			}
		}
		else if (flgTrgOllie == TRIGGER_OLLIEBACK)
		{
			if (isCanOllie()){
				ollie();
				spinBack();
			}
		}
		else if (flgTrgOllie == TRIGGER_OLLIEFRONT)
		{
			if (isCanOllie()){
				ollie();
				spinFront();
			}
		}
		else if (flgTrgOllie == TRIGGER_OLLIEBACKRIGHT)
		{
			if (isCanOllie()){
				ollie();
				// The coke spin turns SkaterModel while spinBack turns the body, so the two
				// rotations combine.
				spinCokeRight();
				spinBack();
			}
		}
		else if (flgTrgOllie == TRIGGER_OLLIEBACKLEFT)
		{
			if (isCanOllie()){
				ollie();
				spinCokeLeft();
				spinBack();
			}
		}
		else if (flgTrgOllie == TRIGGER_OLLIEFRONTRIGHT)
		{
			if (isCanOllie()){
				ollie();
				spinCokeRight();
				spinFront();
			}
		}
		else if (flgTrgOllie == TRIGGER_OLLIEFRONTLEFT)
		{
			if (isCanOllie()){
				ollie();
				spinCokeLeft();
				spinFront();
			}
		}
		//前に滑走していて空中・レールでないとき  ローテーションされていると位置・方向が危ないのでフィックス
		if (flgPos != POS_OLLIE && flgPos != POS_RAIL && flgPos != POS_NO){
			// velOri is the travel heading from Atan2 in degrees, shifted by 180 unless it is
			// exactly 0. gap then reads about 0, 180 or 360 when travel matches facing, and about
			// 90 or 270 when travel is perpendicular. For example, velocity (0, 0, 5) with yaw 90
			// gives gap 90.
			velX = Rigid.velocity.x;
			velZ = Rigid.velocity.z;
			velOri = Mathf.Atan2(velX, velZ)*180/Mathf.PI;	//進行方向ベクトルを角度に変換して
			if(velOri != 0) velOri += 180;								//角度の補正
			ori = Trans.rotation.eulerAngles.y;				//現態真東[0]
			sinOri = Mathf.Sin(ori*Mathf.Deg2Rad);			//現態角度をsin(ラジアン変換)
			cosOri = Mathf.Cos(ori*Mathf.Deg2Rad);			//現態角度をcos(ラジアン変換)
			gap = Mathf.Abs(Mathf.Round(velOri - ori));	//進行角度と現態の差
			// Correction is skipped when both horizontal components are 2 or less, so slow drift
			// is left alone.
			if(Mathf.Abs(velX)>2 || Mathf.Abs(velZ)>2){		//移動角度差に関わらず移動速度が一定以下の時は矯正を発動しない
				// The bands are tested from the narrowest outward, and the damping applies every
				// frame. Within 10° of perpendicular, horizontal speed is divided by 1.2 per
				// frame; the outer bands use 1.05, 1.015 and 1.005.
				if((80 < gap && gap < 100) || (260 < gap && gap < 280)){			//地表に対して傾斜がある時の移動値補正率
					velX /= 1.2f;
					Rigid.velocity = new Vector3(velX, Rigid.velocity.y, Rigid.velocity.z);
					velZ /= 1.2f;
					Rigid.velocity = new Vector3(Rigid.velocity.x, Rigid.velocity.y, velZ);
				}else if((60 < gap && gap < 120) || (240 < gap && gap < 300)){
					velX /= 1.05f;
					Rigid.velocity = new Vector3(velX, Rigid.velocity.y, Rigid.velocity.z);
					velZ /= 1.05f;
					Rigid.velocity = new Vector3(Rigid.velocity.x, Rigid.velocity.y, velZ);
				}else if((40 < gap && gap < 140) || (220 < gap && gap < 320)){
					velX /= 1.015f;
					Rigid.velocity = new Vector3(velX, Rigid.velocity.y, Rigid.velocity.z);
					velZ /= 1.015f;
					Rigid.velocity = new Vector3(Rigid.velocity.x, Rigid.velocity.y, velZ);
				}else if((20 < gap && gap < 160) || (200 < gap && gap < 340)){
					velX /= 1.005f;
					Rigid.velocity = new Vector3(velX, Rigid.velocity.y, Rigid.velocity.z);
					velZ /= 1.005f;
					Rigid.velocity = new Vector3(Rigid.velocity.x, Rigid.velocity.y, velZ);
				}
			}
		}

		// flgAir latches, so the "air" crossfade fires once when free fall starts, and resets once
		// flgPos leaves POS_NO.
		if (flgPos == POS_NO && flgAir == false){
			//回転発動時しばらく落下予測より遅くなるフィックス
			if(Anim.IsPlaying("push"))	Anim.CrossFade("air", 0.5f);
			else						Anim.CrossFade("air", 0.5f);
			flgAir = true;
		}else{
			if (flgPos != POS_NO) flgAir = false;
			//アニメが無いかつ空中・オーリー・レール・左右トグルoffの時、Idle発動　。ジャンプから落地地点の点滅防止
			if(!Anim.isPlaying && flgAir == false && flgPos != POS_OLLIE && flgPos != POS_RAIL && flgTurnL == false && flgTurnR == false && flgBrake == false && !Anim["start"].enabled){
				Anim.CrossFade("idle", 0.1f);
			}
			// This drops a leftover rail pose as soon as the skater is back on ground.
			if(Anim["rail"].enabled || Anim["tailpress"].enabled || Anim["nosepress"].enabled || Anim["sitting"].enabled){	
				if(flgPos == POS_GROUND)
				{
				Anim.Stop();
				Anim.Play("idle");
				}
			}
			// The release logic waits until no animation plays, so a turn-out or stop-out clip
			// starts only after the turn-in or stop-in clip ends. A mirrored model (localScale.x
			// not 1) swaps the left and right clips.
			if (!Anim.isPlaying)
			{
				//左右回転停止のタイミング
				if (flgTrg != TRIGGER_LEFT && flgTurnL == true)
				{
					flgTurnL = false;
					if (flgPos != POS_OLLIE && flgPos != POS_NO)
					{
						if (SkaterModel.transform.localScale.x == 1) Anim.Play("turnleftout");
						else Anim.Play("turnrightout");
					}
				}
				if (flgTrg != TRIGGER_RIGHT && flgTurnR == true)
				{
					flgTurnR = false;
					if (flgPos != POS_OLLIE && flgPos != POS_NO)
					{
						if (SkaterModel.transform.localScale.x == 1) Anim.Play("turnrightout");
						else Anim.Play("turnleftout");
					}
				}
				if (flgTrg != TRIGGER_BACK && flgBrake == true && flgPos != POS_NO)
				{
					flgBrake = false;
					if (flgPos != POS_OLLIE) Anim.Play("stopout");
				}
			}
			// Clearing these outside the ollie state gives each ollie the full air-steering
			// budget.
			if (flgPos != POS_OLLIE)
			{
				if (addSpdR != 0 || addSpdL != 0)
				{
					addSpdR = 0;
					addSpdL = 0;
				}
			}
			//レールにいなくて火花エミッターが出ていたら消す
			if (flgPos != POS_RAIL && Spark.GetComponent<ParticleEmitter>().emit == true)
			{
				Spark.GetComponent<ParticleEmitter>().emit = false;
			}
			//レールにいなくてスケボー音鳴っていたら止める
			if (flgPos != POS_RAIL && oto.flgRailPlay == true) oto.stopSound();
			else if (flgPos == POS_RAIL && !oto.flgRailPlay && !uniswfval.flgSeMute && Anim["railrun"].enabled) oto.playRail();
		}
	}
	//トリガー関連---------------------------------------------
	public virtual void trgPush()
	{
		// The push is accepted only when no other movement trigger is active. It is refused in
		// free fall, in an ollie, on a rail, or while "tumble" plays.
		if (flgTrg != TRIGGER_PUSH){
			if (flgPos == POS_OLLIE || flgPos == POS_NO || flgPos == POS_RAIL) return;	//レールとオーリーの時は追加推進不可
			if(Anim["tumble"].enabled)return;				//転んだ後、移動可能になるまで推進不可
			if (flgTrg == TRIGGER_NO) 	flgTrg = TRIGGER_PUSH;	//すべてのトリガーを取った時
		}
	}
	/// <summary>
	/// rotRat = rat / 3 sets pushLow's heading offset of rotRat * 10 degrees. For example, rat 3
	/// gives a 10° angled push. Any running turn flags are cleared, so the turn-out clips are not
	/// played.
	/// </summary>
	public virtual void trgPushLeft( float rat)
	{
		if(flgTrg != TRIGGER_PUSHLEFT){
			if (flgPos == POS_NO) return;											//空中では推進不可
			if(Anim["tumble"].enabled)return;										//転んだ後、移動可能になるまで推進不可
			if (flgTrg == TRIGGER_NO){
				flgTrg = TRIGGER_PUSHLEFT;
				if(flgTurnL) 	flgTurnL = false;											//既に左回転中なら解除
				if (flgTurnR) 	flgTurnR = false;												//既に右回転中なら解除
				rotRat = rat/3;
			}
		}
	}
	public virtual void trgPushRight( float rat)
	{
		if (flgTrg != TRIGGER_PUSHRIGHT){
			if (flgPos == POS_NO) return;															//空中では推進不可
			if(Anim["tumble"].enabled)return;											//転んだら移動不可
			if (flgTrg == TRIGGER_NO){
				flgTrg = TRIGGER_PUSHRIGHT;
				if (flgTurnL) flgTurnL = false;
				if (flgTurnR) flgTurnR = false;
				rotRat = rat/3;
			}
		}
	}
	/// <summary>
	/// A second call while TRIGGER_LEFT is active toggles it off. rr becomes the turn rate, which
	/// rotates by rr * deltaTime * 50 degrees per frame: rr 1 gives 50° per second.
	/// </summary>
	public virtual void trgLeft(float rr)
	{
		if(Anim["tumble"].enabled) return;
		if (flgTrg != TRIGGER_LEFT){				//左回転トリガー
			if (flgPos == POS_NO) return;			//空中では回転不可
			
			if (flgTrg == TRIGGER_NO){				//すべてのトリガーを取った時			
			
				flgTrg = TRIGGER_LEFT;
				turnRatioByBtn = rr;
			}
		}else flgTrg = TRIGGER_NO;
	}
	/// <summary>
	/// Unlike trgLeft, there is no toggle off here, so within this class only releaseTrg clears
	/// TRIGGER_RIGHT.
	/// </summary>
	public virtual void trgRight(float rr)
	{
		if(Anim["tumble"].enabled) return;
		if (flgTrg != TRIGGER_RIGHT){				//右回転トリガー
			if (flgPos == POS_NO) return;			//空中では回転不可
			
			if (flgTrg == TRIGGER_NO){				//すべてのトリガーを取った時
				
				flgTrg = TRIGGER_RIGHT;
				turnRatioByBtn = rr;
			}
		}
	}
	/// <summary>
	/// The brake needs a free trigger slot and contact with the ground, a bank or a pipe.
	/// </summary>
	public virtual void trgBack(){
		if(Anim["tumble"].enabled)return;												//転んだら移動不可
		if (flgTrg != TRIGGER_BACK){
			if (flgPos == POS_OLLIE || flgPos == POS_NO || flgPos == POS_RAIL) return;	//オーリーと空中、レールではブレーキ不可
			if (flgTrg == TRIGGER_NO) 	flgTrg = TRIGGER_BACK;	//すべてのトリガーを取った時
		}
	}
	/// <summary>
	/// Clears both trigger slots. randing calls this at every counted landing.
	/// </summary>
	public virtual void releaseTrg(){
		flgTrg = TRIGGER_NO;
		flgTrgOllie = TRIGGER_NO;
	}
	/// <summary>
	/// An ollie is blocked in free fall and during the landing "rand" clip, so a press at touchdown
	/// does not relaunch.
	/// </summary>
	public virtual bool isCanOllie(){
		bool flgFootBoard;
		//弾いて着地のタイミングでオーリーしたらオーリーしない
		if(flgPos == POS_NO) flgFootBoard=false; 
		else if(Anim["rand"].enabled) flgFootBoard=false; 
		else flgFootBoard=true;
		return flgFootBoard;
	}
	//オーリー関連---------------------------------------------
	public virtual void trgOllie()
	{
		if(Anim["tumble"].enabled)return;				//転んだら移動不可
		if (flgTrgOllie != TRIGGER_OLLIE) flgTrgOllie = TRIGGER_OLLIE;
		else flgTrgOllie = TRIGGER_NO;
	}
	public virtual void trgOllieLeft()
	{
		if(Anim["tumble"].enabled)return;				//転んだら移動不可
		if (flgTrgOllie != TRIGGER_OLLIELEFT){
			if(flgPos != POS_NO) flgTrgOllie = TRIGGER_OLLIELEFT;
		}else flgTrgOllie = TRIGGER_NO;
	}
	public virtual void trgOllieRight()
	{
		if(Anim["tumble"].enabled)return;				//転んだら移動不可
		if (flgTrgOllie != TRIGGER_OLLIERIGHT){
			if (flgPos != POS_NO) flgTrgOllie = TRIGGER_OLLIERIGHT;
		}else flgTrgOllie = TRIGGER_NO;
	}
	public virtual void trgOllieFront()
	{
		if(Anim["tumble"].enabled)return;				//転んだら移動不可
		if (flgTrgOllie != TRIGGER_OLLIEFRONT){
			if (flgPos != POS_NO) flgTrgOllie = TRIGGER_OLLIEFRONT;
		}else flgTrgOllie = TRIGGER_NO;
	}
	public virtual void trgOllieBack()
	{
		if(Anim["tumble"].enabled)return;				//転んだら移動不可
		if (flgTrgOllie != TRIGGER_OLLIEBACK){
			if (flgPos != POS_NO) flgTrgOllie = TRIGGER_OLLIEBACK;
		}else flgTrgOllie = TRIGGER_NO;
	}
	public virtual void trgOllieFrontLeft()
	{	
		if(Anim["tumble"].enabled)return;				//転んだら移動不可
		if (flgTrgOllie != TRIGGER_OLLIEFRONTLEFT){
			if (flgPos != POS_NO) flgTrgOllie = TRIGGER_OLLIEFRONTLEFT;
		}else flgTrgOllie = TRIGGER_NO;
	}
	public virtual void trgOllieBackLeft()
	{
		if(Anim["tumble"].enabled)return;				//転んだら移動不可
		if (flgTrgOllie != TRIGGER_OLLIEBACKLEFT){
			if (flgPos != POS_NO) flgTrgOllie = TRIGGER_OLLIEBACKLEFT;
		}else flgTrgOllie = TRIGGER_NO;
	}
	public virtual void trgOllieFrontRight()
	{
		if(Anim["tumble"].enabled)return;				//転んだら移動不可
		if (flgTrgOllie != TRIGGER_OLLIEFRONTRIGHT){
			if (flgPos != POS_NO) flgTrgOllie = TRIGGER_OLLIEFRONTRIGHT;
		}else flgTrgOllie = TRIGGER_NO;
	}
	public virtual void trgOllieBackRight()
	{
		if(Anim["tumble"].enabled)return;				//転んだら移動不可
		if (flgTrgOllie != TRIGGER_OLLIEBACKRIGHT){
			if (flgPos != POS_NO) flgTrgOllie = TRIGGER_OLLIEBACKRIGHT;
		}else flgTrgOllie = TRIGGER_NO;
	}
	//その他関数-----------------------------------------------
	public virtual void push()
	{
		if (flgPos == POS_NO) return;		//空中では推進不能
		Anim.Play("push");	//プッシュアニメ

		if (spd < SPEED_MAX)
		{			
			//FPS落ちたら推進力下げる目論見---------------------
			float fixFPS = Time.deltaTime *2f;
			
			//速度での上限解除クランプ時にズレがあるので修正
			addYx = Mathf.Sin(Trans.rotation.eulerAngles.x * Mathf.Deg2Rad) * SPEED;	//進行方向前後の傾斜から得たY軸成分ベクトル
			addYz = Mathf.Sin(Trans.rotation.eulerAngles.z * Mathf.Deg2Rad) * SPEED;	//進行方向左右の傾斜から得たY軸成分ベクトル
			addY = (addYx + addYz) * fixFPS;																			//加算進行方向ベクトルのY成分
			addX = (Mathf.Sin(sr * Mathf.Deg2Rad) * SPEED-addYx) * fixFPS;												//XZ成分
			addZ = (Mathf.Cos(sr * Mathf.Deg2Rad) * SPEED-addYz) * fixFPS;
			
			Rigid.AddForce(addX, addY, addZ);
			Anim["push"].speed = spd / SPEED_MAX;									//推進アニメと速度を連動
		}
	}
	/// <summary>
	/// pushLow uses SPEED_MIDDLE and tilts the heading by ±rotRat * 10 degrees for the angled push
	/// triggers. The up component is computed from pitch and roll together.
	/// </summary>
	public virtual void pushLow(){
		if (flgPos == POS_NO) return;		//空中では推進不能
		Anim.Play("push");	//プッシュアニメ

		if(spd < SPEED_MAX)
		{
			//FPS落ちたら推進力下げる目論見---------------------
			float fixFPS = Time.deltaTime *2f;
			
			addY = Mathf.Sin(Trans.rotation.eulerAngles.x * Mathf.Deg2Rad) * SPEED_MIDDLE+Mathf.Sin(Trans.rotation.eulerAngles.z * Mathf.Deg2Rad) * SPEED_MIDDLE;
			lowSR = sr;
			if (flgTrg == TRIGGER_PUSHRIGHT)
			{
				lowSR = sr + rotRat *10;
			}
			else if (flgTrg == TRIGGER_PUSHLEFT)
			{
				lowSR = sr - rotRat *10;
			}

			float sinSR = Mathf.Sin(lowSR * Mathf.Deg2Rad);
			float cosSR = Mathf.Cos(lowSR *Mathf.Deg2Rad);

			Rigid.AddForce(sinSR * SPEED_MIDDLE * fixFPS, addY *fixFPS, cosSR * SPEED_MIDDLE * fixFPS);
			Anim["push"].speed = spd / SPEED_MAX;
		}
	}
	/// <summary>
	/// With the "pro" button type, the angled push also turns the body each frame.
	/// </summary>
	public virtual void pushRight(){
		if(GameData.btnType == uniswfval.TYPE_PRO) right();
		if (flgPos != POS_OLLIE && flgPos != POS_RAIL) pushLow();
	}
	public virtual void pushLeft(){
		if(GameData.btnType == uniswfval.TYPE_PRO) left();
		if (flgPos != POS_OLLIE && flgPos != POS_RAIL) pushLow();
	}
	/// <summary>
	/// In an ollie, force goes sideways from the takeoff camera yaw. Each call adds 40, or 20 when
	/// the push-right trigger is active, until the budget passes 500 (or 250). For example, 12
	/// calls reach 480 and the 13th reaches 520, so 13 applications.
	/// </summary>
	public virtual void right(){
		if (flgPos == POS_NO) return;		//空中で回転不可
		if (flgPos == POS_OLLIE){
			int ad = 500;
			float x = Mathf.Sin((enterSr+90)*Mathf.Deg2Rad) * 40 ;
			float z = Mathf.Cos((enterSr+90)*Mathf.Deg2Rad) * 40;
			if(flgTrg == TRIGGER_PUSHRIGHT){
				x *= 0.5f;
				z *= 0.5f;
				ad = 250;
			}
			if(addSpdR < ad) {
				addSpdR += Mathf.Sqrt(Mathf.Pow(x, 2) + Mathf.Pow(z, 2));
				if (addSpdL > 0) addSpdL -= addSpdR;
				else addSpdL = 0;
				Rigid.AddForce(x, 0, z);
			}
		}else{
			if(flgPos == POS_RAIL) return;//レールではのトリックでは方向転換不可
			//プッシュと左右ベタ押しが重ならない用
			if(flgTrg != TRIGGER_PUSHRIGHT){
				// When the trigger is push-right, rotRat keeps the rat / 3 value from trgPushRight
				// instead of the button ratio.
				rotRat = turnRatioByBtn;
				if(flgTurnR == false&&!Anim["start"].enabled && !Anim["back"].enabled){	//開始地点とブレーキ時は回転不可
					if (SkaterModel.transform.localScale.x == 1) Anim.Play("turnrightin");
					else Anim.Play("turnleftin");
					flgTurnR = true;
				}
			}
			// Rotation happens even when the turn-in clip is blocked by "start" or "back".
			Trans.Rotate(0, rotRat * Time.deltaTime*50, 0);			//それぞれのボタン押下時の回転比で回転
		}
	}
	public virtual void left(){
		if (flgPos == POS_NO) return;		//空中で回転不可
		if (flgPos == POS_OLLIE){
			int ad = 500;
			float x = Mathf.Sin((enterSr-90)*Mathf.Deg2Rad) * 40;
			float z = Mathf.Cos((enterSr-90)*Mathf.Deg2Rad) * 40;
			if(flgTrg == TRIGGER_PUSHLEFT){
				x *= 0.5f;
				z *= 0.5f;
				ad = 250;
			}
			if(addSpdL < ad){
				addSpdL += Mathf.Sqrt(Mathf.Pow(x, 2) + Mathf.Pow(z, 2));
				if (addSpdR > 0)
				{
					addSpdR -= addSpdL;
				}
				else addSpdR = 0;
				Rigid.AddForce(x, 0, z);
			}
		}else{
			if(flgPos == POS_RAIL) return;		//レールを前に滑っていてできるトリック
			//プッシュと左右ベタ押しが重ならない用
			if(flgTrg != TRIGGER_PUSHLEFT){
				rotRat = turnRatioByBtn;
				if(flgTurnL == false&&!Anim["start"].enabled && !Anim["back"].enabled){
					if (SkaterModel.transform.localScale.x == 1) Anim.Play("turnleftin");
					else Anim.Play("turnrightin");
					flgTurnL = true;
				}
				
			}
			Trans.Rotate(0, -rotRat * Time.deltaTime*50, 0);			//それぞれのボタン押下時の回転比で回転
		}
	}
	/// <summary>
	/// Each braking frame divides horizontal velocity by 1.1. After 10 frames, about 39% of the
	/// speed remains, and vertical speed is untouched.
	/// </summary>
	public virtual void brake(){
		if (flgPos == POS_NO) return;		//空中で回転不可
		if (flgBrake == false && !Anim["back"].enabled)
		{
			Anim.Play("stopin");
			flgBrake = true;
		}
		//そのままの地形で任意時停止可能
		float x;
		x = Rigid.velocity.x / 1.1f;
		Rigid.velocity = new Vector3(x, Rigid.velocity.y, Rigid.velocity.z);
		float z;
		z = Rigid.velocity.z / 1.1f;
		Rigid.velocity = new Vector3(Rigid.velocity.x, Rigid.velocity.y, z);
	}
	/// <summary>
	/// The first call of an ollie (ollieForceCnt 0) does the takeoff setup. Later calls add lift
	/// until the counter reaches 22.
	/// </summary>
	public virtual void ollie(){
		float fixFPS;
		if (ollieForceCnt == 0)
		{
			//初回にする
			ollieFromPos = flgPos;
			//スピンで開始地点まで戻れるフィックス
			if (flgTurnL){
				flgTurnL = false;
				turnCnt = 0;
			}else if(flgTurnR){
				flgTurnR = false;
				turnCnt = 0;
			}
			//スケボーの音を止め
			if (flgPos == POS_RAIL){
				oto.stopSound();
				oto.playRailTo();
			}
			flgPos = POS_OLLIE;
			//入った時の方向
			enterSr = GameObject.Find("MainCamera").transform.rotation.eulerAngles.y;
			//オーリーの回数
			ollieNum += 1;
			// 技選択画面で冒頭の三種のいずれかのモーションを選択時に無視再先頭から順に割り当て--------------
			if (uniswfval.flgPauseAnm == string.Empty){
				// When no animation is forced, the counter advances and skips grabs whose bonus is
				// missing. For example, 1 becomes 2, then 3 if bonus 1 is missing, then 4 if bonus
				// 10 is missing, then 1 if bonus 16 is missing. So without bonuses it is always
				// "indie".
				if(ollieNum == 2 &&	GameData.gotBonus[1]  != 1)	ollieNum = 3;
				if(ollieNum == 3 &&	GameData.gotBonus[10] != 1)	ollieNum = 4;
				if(ollieNum == 4 &&	GameData.gotBonus[16] != 1)	ollieNum = 1;
			}
			else if (uniswfval.flgPauseAnm == "fish") ollieNum = 2;
			else if (uniswfval.flgPauseAnm == "nose") ollieNum = 3;
			else if (uniswfval.flgPauseAnm == "tail") ollieNum = 4;
			else ollieNum = 1;
			Anim.Stop();
			if (ollieNum == 1) Anim.Play("indie");
			else if (ollieNum == 2) Anim.Play("fish");
			else if (ollieNum == 3) Anim.Play("nose");
			else if(ollieNum == 4){
				Anim.Play("tail");
				// Resetting to 0 after "tail" makes the next ollie "indie" again and marks this
				// takeoff for flgMethod below.
				ollieNum = 0;
			}
			//オーリー時減速しない
			decelerateS = 0;
			decelerateF = 0;
			decelerateC = 0;
			//スコアのオーリー成功
			if (!scoreval.calFlg) scoreval.setScoreCount();
			scoreval.setAir(ollieFromPos);
			//個別オーリーのボーナスなし
			if (ollieNum == 0) scoreval.flgMethod = true;
			//レールからのオーリーの時
			if (ollieFromPos == POS_RAIL && Rigid.velocity.y > 0.5f)
			{
				Rigid.velocity = new Vector3(Rigid.velocity.x, (Rigid.velocity.y / 2) + 4.1f, Rigid.velocity.z);
			}
			else if (ollieFromPos == POS_RAIL && Rigid.velocity.y < -0.5f)
			{
				Rigid.velocity = new Vector3(Rigid.velocity.x, Rigid.velocity.y+(4.1f - Rigid.velocity.y), Rigid.velocity.z);
			}
			else Rigid.velocity = new Vector3(Rigid.velocity.x, Rigid.velocity.y + 4.1f, Rigid.velocity.z);
			
			railOverlapCnt = 0;
		}
		// Lift runs for 22 counter units, which is 0.22 s of capped frame time. At 60 fps each
		// frame adds about 1.67, so about 14 frames of lift. While vy is above 2 the call returns
		// without advancing the counter.
		if (ollieForceCnt < 22){
			if (Rigid.velocity.y > 2) return;						//上昇値調整
			fixFPS = Time.deltaTime;
			if(fixFPS > 0.22f)	fixFPS = 0.22f;							//FPS大きくなると浮遊違和感
			//FPS落ちたオーリーのため
			Rigid.AddForce(0, OLLIE_HEIGHT * fixFPS, 0);
			ollieForceCnt += fixFPS*100;
		}
	}
	/// <summary>
	/// The rate starts at SPIN degrees per 1/60 s. The spin's own slowdown grows 7 per second, and
	/// the other two axes grow 3 per second, until the own value reaches SPIN_MIN. With SPIN 7 that
	/// takes 0.75 s, leaving about 1.75° per frame.
	/// </summary>
	public virtual void spinRight(){		//ここからスピン
		if (decelerateS < SPIN_MIN)
		{
			decelerateS += Time.deltaTime * 7;
			decelerateF += Time.deltaTime * 3;
			decelerateC += Time.deltaTime * 3;
		}
		Trans.Rotate(0, (SPIN - decelerateS) * (Time.deltaTime*60), 0);
		scoreval.turn += (SPIN - decelerateS) * (Time.deltaTime*60);
	}

	/// <summary>
	/// Both the rotation and the score delta are negated, so scoreval.turn grows for left spins as
	/// for right ones.
	/// </summary>
	public virtual void spinLeft(){
		if (decelerateS < SPIN_MIN)
		{
			decelerateS += Time.deltaTime * 7;
			decelerateF += Time.deltaTime * 3;
			decelerateC += Time.deltaTime * 3;
		}
		Trans.Rotate(0, (decelerateS - SPIN) * (Time.deltaTime*60), 0);
		scoreval.turn -= (decelerateS - SPIN) * (Time.deltaTime*60);
	}
	/// <summary>
	/// Flips rotate about X and count 1.5 times toward scoreval.turn.
	/// </summary>
	public virtual void spinBack(){
		if (decelerateF < SPIN_MIN)
		{
			decelerateF += Time.deltaTime * 7;
			decelerateS += Time.deltaTime * 3;
			decelerateC += Time.deltaTime * 3;
		}

		Trans.Rotate((SPIN - decelerateF) * (Time.deltaTime*60), 0, 0);
		scoreval.turn += (SPIN - decelerateF) * (Time.deltaTime*60)*1.5f;
	}
	public virtual void spinFront(){
		if (decelerateF < SPIN_MIN)
		{
			decelerateF += Time.deltaTime * 7;
			decelerateS += Time.deltaTime * 3;
			decelerateC += Time.deltaTime * 3;
		}

		Trans.Rotate((decelerateF - SPIN) * (Time.deltaTime*60), 0, 0);
		scoreval.turn -= (decelerateF - SPIN) * (Time.deltaTime*60)*1.5f;
	}
	/// <summary>
	/// The model turns at half the spin rate but the full amount is scored.
	/// </summary>
	public virtual void spinCokeRight(){		//スケートフリップ右
		if (decelerateC < SPIN_MIN)
		{
			decelerateC += Time.deltaTime * 7;
			decelerateS += Time.deltaTime * 3;
			decelerateF += Time.deltaTime * 3;
		}
		SkaterModel.transform.Rotate(0, (SPIN - decelerateC) * (Time.deltaTime*60) / 2, 0);
		scoreval.turn += (SPIN - decelerateC) * (Time.deltaTime*60);
	}
	public virtual void spinCokeLeft(){		//スケートフリップ左
		if (decelerateC < SPIN_MIN)
		{
			decelerateC += Time.deltaTime * 7;
			decelerateS += Time.deltaTime * 3;
			decelerateF += Time.deltaTime * 3;
		}
		SkaterModel.transform.Rotate(0, (decelerateC - SPIN) * (Time.deltaTime*60) / 2, 0);
		scoreval.turn -= (decelerateC - SPIN) * (Time.deltaTime*60);
	}
	//レール
	public virtual void railEnter(){
		//レールに入った時の加速度
		if (flgTrg == TRIGGER_PUSH || flgTrg == TRIGGER_PUSHRIGHT || flgTrg == TRIGGER_PUSHLEFT) flgTrg = TRIGGER_NO;
		
		if (flgPos == POS_OLLIE){
			scoreval.comboNum += 1;
			uniswfval.setCombination((int)scoreval.comboNum);
		}
		if(railOverlapCnt < 2)railOverlapCnt+=1;
		
		//チュートリアルのレールに侵入時方向修正
		if(ShopScreen.desidePark == ShopScreen.DESIDE_TUTOR)if (Trans.position.x <= 10.0f){
			int iRotY = 90;
			Quaternion tutorQuat = Trans.rotation;
			Vector3 tutorRot = tutorQuat.eulerAngles;
			tutorRot.y = iRotY;
			tutorQuat.eulerAngles = tutorRot;
			Trans.rotation = tutorQuat;
		}

		//レールの状態になる
		if(flgPos != POS_RAIL){
			railNum = 1;
			// The pose is chosen from pitch. In (10, 180] it becomes tailpress, if bonus 4 is
			// owned; in (180, 350) it becomes nosepress, if bonus 13 is owned. With bonus 20,
			// every fifth plain rail entry sits. A forced flgPauseAnm overrides all of these. This
			// only runs when not already on a rail, so a second overlapping rail keeps the pose.
			float spineRot = Trans.rotation.eulerAngles.x;								//x90に回転したら下向きからtailrailに
			if(10 < spineRot && spineRot <= 180) {if ( GameData.gotBonus[4] == 1 ) railNum = 2;}	//ノーズ向き下からtailrailに
			else if (180 < spineRot && spineRot < 350){if ( GameData.gotBonus[13] == 1 ) railNum = 3;}
			if(railNum == 1 && GameData.gotBonus[20] == 1){		//レール滑走5回で座り
				sitCount += 1;
				if(sitCount == 5){
					railNum = 4;
					sitCount = 0;
				}
			}
			if (uniswfval.flgPauseAnm == "tailpress") railNum = 2;
			else if (uniswfval.flgPauseAnm == "nosepress") railNum = 3;
			else if (uniswfval.flgPauseAnm == "sitting") railNum = 4;
			if(railNum == 1) Anim.Play("rail");															//通常レールアニメ発動
			else if(railNum == 2){ Anim.Play("tailpress");	scoreval.flgTail = true;}					//tail向きならテールアニメ発動
			else if(railNum == 3){ Anim.Play("nosepress"); scoreval.flgNose = true;}					//nose向きならノーズアニメ発動
			else if(railNum == 4) Anim.Play("sitting");
			oto.playRail();
			flgPos = POS_RAIL;
		}
		
		Spark.GetComponent<ParticleEmitter>().emit = true;
		enterSpeedZ = Rigid.velocity.z;
		enterSpeedX = Rigid.velocity.x;
		
		// Entry speeds beyond ±8 are compressed to a third: 14 becomes 8 + 6 / 3 = 10, and -11
		// becomes -9. Between -8 and 8 the *plus values are left unchanged.
		if(!(enterSpeedZ < 8.0f)) enterSpeedZplus = 8+((enterSpeedZ-8.0f) / 3);
		else if(!(enterSpeedZ > (-8.0f))) enterSpeedZplus =-8+((enterSpeedZ+8.0f) / 3);
	
		if(!(enterSpeedX < 8.0f))enterSpeedXplus = 8+((enterSpeedX-8.0f) / 3);
		else if(!(enterSpeedX > (-8.0f)))enterSpeedXplus =-8+((enterSpeedX+8.0f) / 3);
		
		enterPosY = Trans.position.y;
		
		// Pitch and roll are zeroed so the board sits flat on the rail.
		int  iRotX = 0;
		Quaternion quat = Trans.rotation;
		Vector3 iRot = quat.eulerAngles;
		iRot.x = iRotX;
		quat.eulerAngles = iRot;
		Trans.rotation = quat;
		
		int  iRotZ = 0;
		Quaternion quat2 = Trans.rotation;
		Vector3 iRot2 = quat2.eulerAngles;
		iRot2.z = iRotZ;
		quat2.eulerAngles = iRot2;
		Trans.rotation = quat2;
		
		// An ollie queued just before contact is dropped.
		flgTrgOllie = TRIGGER_NO;					//レールに入る直前のオーリーキャンセル
	}
	//デュアルポイント時の処理
	public virtual void railStay( float x, float z, float r) {
		railCommonStay( x, z, r);
	}
	//地面からのポジション指定時の処理
	public virtual void railCommonStay(float x, float z, float spRatio){
		if(uniswfval.result.x == uniswfval.x_result &&(uniswfval.result.currentFrame>=56 && uniswfval.result.currentFrame<88)){
			Trans.position = new Vector3(Trans.position.x+0.5f, Trans.position.y, Trans.position.z);
			Trans.position = new Vector3(Trans.position.x, Trans.position.y, Trans.position.z+0.5f);
			Rigid.velocity = new Vector3(Rigid.velocity.x / 3, Rigid.velocity.y, Rigid.velocity.z);
			Rigid.velocity = new Vector3(Rigid.velocity.x, Rigid.velocity.y, Rigid.velocity.z / 3);
		}else{
		//レールにいるときは、現在位置を通常とする判定
		if (flgPos == POS_NO) flgPos = POS_RAIL;
		Spark.GetComponent<ParticleEmitter>().emit = true;
		//レールを滑っているとき
		if (flgPos != POS_OLLIE){
			// On the SEA park, an X entry speed of exactly 0 takes the positive branch elsewhere
			// but the negative one here, because morf becomes +0.01.
			float morf = -0.01f;
			if (ShopScreen.desidePark == ShopScreen.DESIDE_SEA) morf =  0.01f;
			// A nonzero x pins the X position and rebuilds Z speed from the entry speed, times
			// spRatio. Under 4 in magnitude becomes ±4, 4 to 8 is kept, and 8 or more uses the
			// compressed value. For example, enterSpeedZ 2 with spRatio 1 gives 4.
			if (x != 0)		 //地面または他のレールから侵入しているとき以外もY軸が元位置があわないことがあったそのフィックス
			{
				if (z == 0 && flgPos != POS_OLLIE)
				{
					Rigid.velocity = new Vector3(0, Rigid.velocity.y, Rigid.velocity.z);	//YZ値初回保存のため
				}
				Rigid.transform.position = new Vector3(x, Rigid.transform.position.y, Rigid.transform.position.z);	//X指定
			
				if (enterSpeedZ >= -0.01f)//レールと平行に進行方向がなるか調整の演算
				{
					if(!(enterSpeedZ >=4)) Rigid.velocity = new Vector3(Rigid.velocity.x, Rigid.velocity.y, 4*spRatio);
					else if(enterSpeedZ >= 4 && enterSpeedZ < 8) Rigid.velocity = new Vector3(Rigid.velocity.x, Rigid.velocity.y, enterSpeedZ*spRatio);
					else if(enterSpeedZ >= 8) Rigid.velocity = new Vector3(Rigid.velocity.x, Rigid.velocity.y, enterSpeedZplus*spRatio);
				}
				else
				{
					if(enterSpeedZ > (-4)) Rigid.velocity = new Vector3(Rigid.velocity.x, Rigid.velocity.y, -4*spRatio);
					else if(enterSpeedZ <= (-4) && enterSpeedZ > (-8)) Rigid.velocity = new Vector3(Rigid.velocity.x, Rigid.velocity.y, enterSpeedZ*spRatio);
					else if(enterSpeedZ <= (-8)) Rigid.velocity = new Vector3(Rigid.velocity.x, Rigid.velocity.y, enterSpeedZplus*spRatio);
				}
			}
			//もう一方の方向から指定発動
			if (z != 0)
			{
				if (x == 0 && flgPos != POS_OLLIE)
				{
					Rigid.velocity = new Vector3(Rigid.velocity.x, Rigid.velocity.y, 0);	//YZを初回保存するため
				}
				Rigid.transform.position = new Vector3(Rigid.transform.position.x, Rigid.transform.position.y, z);

				if (enterSpeedX >= morf)
				{
					if (!(enterSpeedX >= 4)) Rigid.velocity = new Vector3(4 * spRatio, Rigid.velocity.y, Rigid.velocity.z);
					else if (enterSpeedX >= 4 && enterSpeedX < 8) Rigid.velocity = new Vector3(enterSpeedX * spRatio, Rigid.velocity.y, Rigid.velocity.z);
					else if (enterSpeedX >= 8) Rigid.velocity = new Vector3(enterSpeedXplus * spRatio, Rigid.velocity.y, Rigid.velocity.z);
				}
				else
				{
					if (enterSpeedX > (-4)) Rigid.velocity = new Vector3(-4 * spRatio, Rigid.velocity.y, Rigid.velocity.z);
					else if (enterSpeedX <= (-4) && enterSpeedX > (-8)) Rigid.velocity = new Vector3(enterSpeedX * spRatio, Rigid.velocity.y, Rigid.velocity.z);
					else if (enterSpeedX <= (-8)) Rigid.velocity = new Vector3(enterSpeedXplus * spRatio, Rigid.velocity.y, Rigid.velocity.z);
				}
			}

			// This restores the rail pose if another clip replaced it while grinding.
			if (railNum == 1 && !Anim["rail"].enabled) Anim.Play("rail");//レールを入ったとき機能
			else if (railNum == 4 && !Anim["sitting"].enabled) Anim.Play("sitting");
			else if (railNum == 2 && !Anim["tailpress"].enabled) Anim.Play("tailpress");
			else if (railNum == 3 && !Anim["nosepress"].enabled) Anim.Play("nosepress");
		}
		} 
	}
	/// <summary>
	/// The skater falls only when leaving the last touched rail (count ≤ 1) while in the rail
	/// state. The sound stops once the count reaches 0, unless in an ollie or on the ground.
	/// </summary>
	public virtual void railExit(){
		//レールを出たときだけ落下発動
		if (flgPos == POS_RAIL && railOverlapCnt <= 1){
			Anim.Stop();
			flgPos = POS_NO;
		}
		railOverlapCnt-=1;
		Spark.GetComponent<ParticleEmitter>().emit = false;
		//スケボー音止める
		if (flgPos != POS_OLLIE && flgPos != POS_GROUND && railOverlapCnt == 0) oto.stopSound();
	}
	/// <summary>
	/// Sets pitch and roll to the given values, keeping yaw, as absolute angles rather than deltas.
	/// </summary>
	public virtual void tilt(float rx, float rz){
		float xx = rx;
		Quaternion quat = Trans.rotation;
		Vector3 iRot = quat.eulerAngles;
		iRot.x = xx;
		quat.eulerAngles = iRot;
		Trans.rotation = quat;
		
		float zz = rz;
		Quaternion quat2 = Trans.rotation;
		Vector3 iRot2 = quat2.eulerAngles;
		iRot2.z = zz;
		quat2.eulerAngles = iRot2;
		Trans.rotation = quat2;
	}
	/// <summary>
	/// Levels the body and clears angular velocity, keeping the current yaw.
	/// </summary>
	public virtual void returnTilt(){
		{	//クォータニオン型で外周情報の上書き回転防止のため
			int  iRotX = 0;
			Quaternion quat = Trans.rotation;
			Vector3 iRot = quat.eulerAngles;
			iRot.x = iRotX;
			quat.eulerAngles = iRot;
			Trans.rotation = quat;
		}
		
		{	//Z値も
			int  iRotZ = 0;
			Quaternion quat2 = Trans.rotation;
			Vector3 iRot2 = quat2.eulerAngles;
			iRot2.z = iRotZ;
			quat2.eulerAngles = iRot2;
			Trans.rotation = quat2;
		}
		Rigid.angularVelocity = Vector3.zero;         
	}
 
	/// <summary>
	/// Returns 0 and ignores the contact while idle, push or back plays, or while braking or
	/// turning. Otherwise it returns 1 for a landing and -1 for a tumble. ang is cos(pitch + roll):
	/// pitch 170 gives about -0.98 and a tumble, while pitch 30 gives 0.87 and a landing.
	/// </summary>
	public virtual int randing(string type)
	{
		//アニメが終了している間
		if(Anim["idle"].enabled == false && Anim["push"].enabled == false && Anim["back"].enabled == false && flgBrake == false && flgTurnL == false && flgTurnR == false){
			bool flgSE=false;
			// Short spins (turn between 3 and 120) during a long press count up, and the third
			// shows the hint. A later landing with turn ≥ 120 hides it and sets -7, so ten more
			// short spins are needed before it shows again.
			if(uniswfval.isLongPush()){	//短いスピン長押し時の減速とメーター調整
				if(scoreval.turn > 3 && scoreval.turn < 120 ){
					cntShortSpin += 1;
					if(cntShortSpin == 3) uniswfval.putLongPush();
				}
			}
			if(cntShortSpin >= 3 && scoreval.turn >= 120){
				uniswfval.hideLongPush();
				cntShortSpin = -7;
			}
			float ang = Mathf.Cos((Trans.rotation.eulerAngles.x+Trans.rotation.eulerAngles.z)*Mathf.Deg2Rad);
			//着地する角度がついていたら転びモーション発動
			if(ang < -0.1f){
				Anim.Stop();
				Anim.Play("tumble");
				Rigid.velocity = new Vector3(0, Rigid.velocity.y, Rigid.velocity.z);
				Rigid.velocity = new Vector3(Rigid.velocity.x, Rigid.velocity.y, 0);
				oto.playTumble();
			}else if(Anim["tumble"].enabled == false && Anim["idle"].enabled == false && Anim["rand"].enabled == false){
				flgSE=false;
				Anim.Stop();
				Anim.Play("rand");
				oto.stopSound();
				//地面
				if(ShopScreen.desidePark == ShopScreen.DESIDE_SUNNY)
				if(Trans.position.x >49.8f)
				if(Trans.position.x <54)
				if(Trans.position.z >57.9f)
				if(Trans.position.z <62){	//白小ボックス地面着地SE
					oto.playContainer();flgSE = true;
				}
				//バンク・パイプの面の向きによりスムーズ終了するかの判定
				if(flgPos == POS_OLLIE && type != "ground")
				{
					string runDirect = string.Empty;	//着地時の進行方向
					float velX = Rigid.velocity.x;
					float velZ = Rigid.velocity.z;
					float absVX = Mathf.Abs(velX);
					float absVZ = Mathf.Abs(velZ);
	
					if(absVX - absVZ > 0)
					{
						if (velX > 0){ runDirect = "B";}
						else if (velX <= 0){runDirect = "D";}
					}
					else if(absVX - absVZ <= 0)
					{
						if (velZ > 0) {runDirect = "C";}
						else if(velZ <= 0) {runDirect = "A";}
					}
					string runAngle = string.Empty;	//進行方向の角度
					float ry = Trans.rotation.eulerAngles.y;
					if((ry >= 0 && ry < 30) || (ry > 150 && ry < 210) || (ry > 330 && ry <= 360)) 	runAngle = "AC";
					else if((ry > 60 && ry < 120) || (ry > 240 && ry < 300))							runAngle = "BD";
					// The tutorial lowers the pipe height by 2.5. For pipe cases, landing at or
					// below this height never counts as smooth.
					float posY = pipe.posY;
					if( ShopScreen.desidePark == ShopScreen.DESIDE_TUTOR) posY -= 2.5f;

					switch(type)
					{
					case "bankA":
						if (runDirect == "C" && runAngle == "AC")	showSmooth();
						break;
					case "bankA_light":
						if (runDirect == "C" && runAngle == "AC")	showSmooth();
						break;
					case "bankB":
						if (runDirect == "D" && runAngle == "BD")	showSmooth();
						break;
					case "bankC":
						if (runDirect == "A" && runAngle == "AC")	showSmooth();
						break;
					case "bankD":
						if (runDirect == "B" && runAngle == "BD")	showSmooth();
						break;
					// For pipes, a near-stationary landing needs only the facing. A moving one
					// also must not be heading toward the listed direction.
					case "pipeA":
						if(!(Trans.position.y <= posY)){	//斜め移動でない時
							if(absVX < 2 && absVZ < 2)	{		//移動角度による判定方法を変更
								if (runAngle == "AC")	showSmooth();
							}else{
								if(runAngle == "AC" && runDirect != "C")	showSmooth();	//前方垂直Cに向かっていないときスムースエンド
							}
						}
						break;
					case "pipeB":
						if(!(Trans.position.y <= posY)){	//斜め移動でない時
							if(absVX < 2 && absVZ < 2)	{	//移動角度による判定方法
								if (runAngle == "BD") showSmooth();
							}else{
								if(runAngle == "BD" && runDirect != "D")	showSmooth();
							}
						}
						break;
					case "pipeC":
						if(!(Trans.position.y <= posY)){
							if(absVX < 2 && absVZ < 2)	{
								if (runAngle == "AC") showSmooth();
							}else{
								if(runAngle == "AC" && runDirect != "A")	showSmooth();
							}
						}
						break;
					case "pipeD":
						if(!(Trans.position.y <= posY)){
							if(absVX < 2 && absVZ < 2)	{
								if (runAngle == "BD")	showSmooth();
							}else{
								if(runAngle == "BD" && runDirect != "B") showSmooth();
							}
						}
						break;
					}
				}
			// The landing sound plays only if neither a smooth landing nor the container sound was
			// triggered.
			if(!scoreval.flgSmooth){
				if(!flgSE) oto.playRanding();
			}
		}	
		// Pitch and roll are cleared one after the other. Then the body takes the model's
		// rotation, carrying over coke spins, and the model is set to match the body.
		Trans.rotation = Quaternion.Euler(0, Trans.rotation.eulerAngles.y, Trans.rotation.eulerAngles.z);
		Trans.rotation = Quaternion.Euler(Trans.rotation.eulerAngles.x, Trans.rotation.eulerAngles.y, 0);
		Rigid.angularVelocity = Vector3.zero;
		Trans.rotation = SkaterModel.transform.rotation;
		SkaterModel.transform.rotation = Trans.rotation;
		releaseTrg();
		//rigidbody回転のキャンセル、モデルの角度に体を向けて、連続トリック可能にするフラグ
		if(uniswfval.mode == "tutorial" && scoreval.cubeCnt > 0)	timerval.s = -1;
		// Zeroing these lets the next rail count overlaps from scratch and the next ollie run its
		// takeoff setup.
		railOverlapCnt = 0;
		ollieForceCnt = 0;
		if(ang >= -0.1f)	return 1;
		else				return -1;
		}
		return 0;
	}
	/// <summary>
	/// Marks a smooth landing and shows a combo of 1 when there is no combo running yet.
	/// </summary>
	public virtual void showSmooth(){
		scoreval.flgSmooth = true;
		if(scoreval.comboNum <= 1)uniswfval.setCombination(1);
	}
	
	/// <summary>
	/// Thin wrappers so other scripts can trigger these sound effects through the skater.
	/// </summary>
	public virtual void coinSound() { oto.playCoin();}	//コインSE
	public virtual void playSoundWater() { oto.playWater();}	//水上移動SE
}
