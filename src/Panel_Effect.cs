using UnityEngine;

/// <summary>
/// Singleton panel that owns the CellStar pool and plays the jackpot and per-player combo effects.
/// </summary>
public class Panel_Effect : MonoBehaviour {

//	0 : OFF
//	1 : 잭팟
//	16 : 콤보 1
//	32 : 콤보 2
//	64 : 콤보 3
//	128 : 콤보 4

	private const uint aniJackpot	= 0x00000001;						// 1

	private const uint aniBoom1	= 0x00000010;					// 16
	private const uint aniBoom2	= 0x00000020;					// 32
	private const uint aniBoom3	= 0x00000040;					// 64
	private const uint aniBoom4	= 0x00000080;					// 128

	public static Panel_Effect	Instance;
	// 프리팹 선언 ----------------------
	public GameObject	pfStar;
	public UIPanel		uPanelLow;
	public UIPanel		uPanelMid;
	public UIPanel		uPanelHigh;
	
	public UISprite		uJackpot;
	public GameObject	pfLevelUP;
	public GameObject	pfGoldUP;
	public UIPanel[]	upPlayerPos;
	
	// 신 안에 들어갈 객체들 ----------------------
	private uint		activeMode = 0;
	private float	frameTick = 0;

	/// <summary>
	/// Pool of 752 slots. Only the first 40 are created in Awake and the rest stay null.
	/// </summary>
	private GameObject[] objStars = new GameObject[40 + 600 + 60 +52];
	private CellStar[] cStars = new CellStar[40 + 600 + 60 +52];

	private float[]	aniBoomTimer = new float[4];

	void Awake () {
		Instance = this;
		CreatePrefabLow(0, 40);
	}
	
	private void CreatePrefabLow(int startInx, int entry) {
		for(int i=0; i< entry; i++) {
			// The first 40 pool slots are parented under the low panel.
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
			// While the jackpot runs, this return also skips the combo timers below. After 4 s the
			// jackpot is turned off.
			if(frameTick < 4) return;
			EnableJackpot(false);
		}
		
		// 콤보 1
		if((activeMode & aniBoom1) != 0) {
			// The player's combo timer counts down and turns that combo off once it expires.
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
			// Spreads 40 stars over x from -100 to 100 and y from 160 to 169.
			cStars[i].EnableStar(onOff, Random.Range (0f, 200f) - 100f, 160f + Random.Range(0f, 9f));		
		}
	}

	public void EnablePokjuk(int player, bool onOff) {
		float bx, by, width;
		bool	big;
		int inx, cnt;
	}
	
	public void EnableNStar(int player, bool onOff) {
		float bx, by;
		int inx, cnt;
	}
	
	public void EnableJackpot(bool onOff) {
		int inx;
	}

	public void EnableEFond(int player, bool onOff) {
		float bx, by, width;
		bool	big;
		int inx, cnt;
	}

	public void EnableFire(int player, bool onOff) {
		float bx, by, width;
		int inx, cnt;
	}

	public void EnableBoom(int player, bool onOff) {
		float bx, by, width;
		int inx, cnt;
	}

	public void EnableLevelUp(int player) {
		// Player must be 0 to 3, matching upPlayerPos, and other values are ignored. Each call
		// adds a new popup instance.
		if(player < 0 || player >3) return;
		NGUITools.AddChild(upPlayerPos[player].gameObject, pfLevelUP);
	}
	
	public void EnableGoldUp(int player) {
		if(player < 0 || player >3) return;
		NGUITools.AddChild(upPlayerPos[player].gameObject, pfGoldUP);
	}
}
