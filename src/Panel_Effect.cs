/*
 * Runs the table's particle effects from a pool of CellStar cells built from one prefab under
 * three panels: low, mid and high. Each public Enable method maps seat 0 to 3 to a fixed block of
 * slots and to the seat's position in upPlayerPos. It creates the block the first time the effect
 * is turned on and passes the on or off state to every cell. Turning off only stops respawning, so
 * particles finish on their own. Update ends the jackpot after 4 s and each seat's combo after 3
 * s, using activeMode bits as on flags.
 */
using UnityEngine;

public class Panel_Effect : MonoBehaviour {

//	0 : OFF
//	1 : 잭팟
//	16 : 콤보 1
//	32 : 콤보 2
//	64 : 콤보 3
//	128 : 콤보 4

	private const uint aniJackpot	= 0x00000001;						// 1

	/// <summary>
	/// Each seat's combo owns one bit from 0x10 up, so seat n's bit is aniBoom1 shifted left by n.
	/// </summary>
	private const uint aniBoom1	= 0x00000010;					// 16
	private const uint aniBoom2	= 0x00000020;					// 32
	private const uint aniBoom3	= 0x00000040;					// 64
	private const uint aniBoom4	= 0x00000080;					// 128

	/// <summary>
	/// Set in Awake to the instance that last woke, giving other code a static handle.
	/// </summary>
	public static Panel_Effect	Instance;
	// 프리팹 선언 ----------------------
	public GameObject	pfStar;
	public UIPanel		uPanelLow;
	public UIPanel		uPanelMid;
	public UIPanel		uPanelHigh;
	
	public UISprite		uJackpot;
	public GameObject	pfLevelUP;
	public GameObject	pfGoldUP;
	/// <summary>
	/// Indexed by seat 0 to 3. Each entry's local position is the effect origin, and the level-up
	/// and gold-up effects are parented to it.
	/// </summary>
	public UIPanel[]	upPlayerPos;
	
	// 신 안에 들어갈 객체들 ----------------------
	private uint		activeMode = 0;
	private float	frameTick = 0;

	/// <summary>
	/// Pool of 752 slots: the 40 stars, made in Awake on the low panel; 150 a player from 40 (pokjuk
	/// 50, nstar 30, efond 50, fire 20) on the mid panel; the jackpot's 60 coins from 640 and 13 boom
	/// cells a player from 700 on the high panel. A run is made when it is first turned on.
	/// </summary>
	private GameObject[] objStars = new GameObject[40 + 600 + 60 +52];
	private CellStar[] cStars = new CellStar[40 + 600 + 60 +52];

	/// <summary>
	/// Seconds left of each seat's combo, set to 3 when it is turned on.
	/// </summary>
	private float[]	aniBoomTimer = new float[4];

	void Awake () {
		Instance = this;
		// Only the 40 stars exist from the start; the other blocks wait for ReadyRun.
		CreatePrefabLow(0, 40);
	}
	
	private void CreatePrefabLow(int startInx, int entry) {
		for(int i=0; i< entry; i++) {
			// NGUITools.AddChild instantiates the prefab under the panel's object. The CellStar
			// component is kept so the Enable methods need no later lookups.
			objStars[startInx + i] = NGUITools.AddChild(uPanelLow.gameObject, pfStar);
			cStars[startInx + i] = (CellStar)objStars[startInx + i].GetComponent("CellStar");
		}
	}
	
	private void CreatePrefabMid(int startInx, int entry) {
		for(int i=0; i< entry; i++) {
			objStars[startInx + i] = NGUITools.AddChild(uPanelMid.gameObject, pfStar);
			cStars[startInx + i] = (CellStar)objStars[startInx + i].GetComponent("CellStar");
		}
	}
	
	private void CreatePrefabHigh(int startInx, int entry) {
		for(int i=0; i< entry; i++) {
			objStars[startInx + i] = NGUITools.AddChild(uPanelHigh.gameObject, pfStar);
			cStars[startInx + i] = (CellStar)objStars[startInx + i].GetComponent("CellStar");
		}
	}
	
	// Use this for initialization
	void Start () {
		if(uJackpot != null) uJackpot.enabled = false;
	}
	
	// Update is called once per frame
	void Update () {
		if(activeMode == 0) return;
		
		// 잭팟
		if((activeMode & aniJackpot) != 0) {
			frameTick += Time.deltaTime;
			// The jackpot lasts 4 s from EnableJackpot(true), which zeroes frameTick.
			if(frameTick < 4) return;
			EnableJackpot(false);
		}
		
		// 콤보 1
		if((activeMode & aniBoom1) != 0) {
			// Counts down the seat's combo until EnableBoom with false clears its bit.
			aniBoomTimer[0] -= Time.deltaTime;
			if(aniBoomTimer[0] <= 0) {
				EnableBoom(0, false);
			}				
		}
		
		// 콤보 2
		if((activeMode & aniBoom2) != 0) {
			aniBoomTimer[1] -= Time.deltaTime;
			if(aniBoomTimer[1] <= 0) {
				EnableBoom(1, false);
			}				
		}
		
		// 콤보 3
		if((activeMode & aniBoom3) != 0) {
			aniBoomTimer[2] -= Time.deltaTime;
			if(aniBoomTimer[2] <= 0) {
				EnableBoom(2, false);
			}				
		}
		
		// 콤보 4
		if((activeMode & aniBoom4) != 0) {
			aniBoomTimer[3] -= Time.deltaTime;
			if(aniBoomTimer[3] <= 0) {
				EnableBoom(3, false);
			}				
		}
		
	}

	public void EnableStars (bool onOff) {
		for(int i=0; i<40; i++) {
			// Stars scatter 100 units either side of x = 0, at a height of 160 to 169.
			cStars[i].EnableStar(onOff, Random.Range (0f, 200f) - 100f, 160f + Random.Range(0f, 9f));		
		}
	}

	// The run's cells, made when first turned on; false while there is none to turn off.
	private bool ReadyRun(int inx, int cnt, bool onOff, bool high) {
		// A block is always created whole, so its first slot shows whether it exists.
		if(objStars[inx] != null) return true;
		if(!onOff) return false;
		if(high) CreatePrefabHigh(inx, cnt);
		else CreatePrefabMid(inx, cnt);
		return true;
	}

	public void EnablePokjuk(int player, bool onOff) {
		float bx, by, width;
		bool	big;
		int inx, cnt;
		if(player < 0 || player >3) return;
		bx = upPlayerPos[player].transform.localPosition.x;
		by = upPlayerPos[player].transform.localPosition.y;
		// Seat 0 gets a wider spread, 300 units instead of 150, and the higher launch.
		big = (player == 0);
		width = big ? 300f : 150f;
		// Each seat owns 150 mid slots starting at 40. For seat 2: pokjuk 340 to 389, new star 390
		// to 419, efond 420 to 469 and fire 470 to 489.
		inx = 40 + player*150;
		cnt = 50;
		if(!ReadyRun(inx, cnt, onOff, false)) return;
		for(int i=0; i<cnt; i++) {
			cStars[inx + i].EnablePokjuk(onOff, bx + Random.Range(0f, width) - width/2, by, big);
		}
	}
	
	public void EnableNStar(int player, bool onOff) {
		float bx, by;
		int inx, cnt;
		if(player < 0 || player >3) return;
		bx = upPlayerPos[player].transform.localPosition.x;
		by = upPlayerPos[player].transform.localPosition.y;
		inx = 40 + player*150 + 50;
		cnt = 30;
		if(!ReadyRun(inx, cnt, onOff, false)) return;
		for(int i=0; i<cnt; i++) {
			cStars[inx + i].EnableNStar(onOff, bx, by);
		}
	}
	
	// The coins fall over the table; the jackpot ends 4 s after it is turned on (Update).
	public void EnableJackpot(bool onOff) {
		int inx;
		inx = 40 + 600;
		if(uJackpot != null) uJackpot.enabled = onOff;
		frameTick = 0;
		if(onOff) activeMode |= aniJackpot;
		else activeMode &= ~aniJackpot;
		if(!ReadyRun(inx, 60, onOff, true)) return;
		for(int i=0; i<60; i++) {
			// Coins start 0 to 300 along x at height 250; CellStar mirrors about half of them to
			// negative x.
			cStars[inx + i].EnableCoin(onOff, Random.Range(0f, 300f), 250f);
		}
	}

	public void EnableEFond(int player, bool onOff) {
		float bx, by, width;
		bool	big;
		int inx, cnt;
		if(player < 0 || player >3) return;
		bx = upPlayerPos[player].transform.localPosition.x;
		by = upPlayerPos[player].transform.localPosition.y;
		big = (player == 0);
		width = big ? 150f : 100f;
		inx = 40 + player*150 + 80;
		cnt = 50;
		if(!ReadyRun(inx, cnt, onOff, false)) return;
		for(int i=0; i<cnt; i++) {
			cStars[inx + i].EnableEFond(onOff, bx, by, width, big);
		}
	}

	public void EnableFire(int player, bool onOff) {
		float bx, by, width;
		int inx, cnt;
		if(player < 0 || player >3) return;
		bx = upPlayerPos[player].transform.localPosition.x;
		by = upPlayerPos[player].transform.localPosition.y;
		width = 200f;
		inx = 40 + player*150 + 130;
		cnt = 20;
		if(!ReadyRun(inx, cnt, onOff, false)) return;
		for(int i=0; i<cnt; i++) {
			cStars[inx + i].EnableFire(onOff, bx, by, width);
		}
	}

	// A seat's combo ends 3 s after it is turned on (Update).
	public void EnableBoom(int player, bool onOff) {
		float bx, by, width;
		int inx, cnt;
		if(player < 0 || player >3) return;
		bx = upPlayerPos[player].transform.localPosition.x;
		by = upPlayerPos[player].transform.localPosition.y;
		width = 100f;
		// Boom blocks follow the 60 coins, so seat 3 uses slots 739 to 751, the last in the pool.
		inx = 40 + 600 + 60 + player*13;
		cnt = 13;
		if(onOff) {
			// The timer starts whether or not the cells already exist, and a repeat call restarts
			// the 3 s.
			activeMode |= aniBoom1 << player;
			aniBoomTimer[player] = 3.0f;
		}
		else activeMode &= ~(aniBoom1 << player);
		if(!ReadyRun(inx, cnt, onOff, true)) return;
		for(int i=0; i<cnt; i++) {
			cStars[inx + i].EnableBoom(onOff, bx, by, width);
		}
	}

	public void EnableLevelUp(int player) {
		if(player < 0 || player >3) return;
		// Adds a fresh level-up instance under the seat on each call; this class keeps no
		// reference to it.
		NGUITools.AddChild(upPlayerPos[player].gameObject, pfLevelUP);
	}
	
	public void EnableGoldUp(int player) {
		if(player < 0 || player >3) return;
		NGUITools.AddChild(upPlayerPos[player].gameObject, pfGoldUP);
	}
}
