/*
 * Animates one NGUI sprite as a particle of one of seven effects, each with a bit in activeMode.
 * An Enable method stores the spawn origin, draws a random start delay, calls the matching ReSetup
 * to pick a frame, spawn point, velocity, fade and scale, and sets the bit. Update then runs each
 * set bit's routine on a fixed tick. When a particle's lifeCount runs out, it respawns through
 * ReSetup while that effect's activeRun flag is on; otherwise the sprite hides and the bit is
 * cleared. All modes share the same motion fields, and Panel_Effect gives each effect kind its own
 * cells.
 */
using UnityEngine;

public class CellStar : MonoBehaviour {

//	0 : OFF
//	1 : star
//	16 : pokjuk
//	256 : coin
//	4096 : new star
//	65536 : c_Fond
//	1048576 : fire
//	16777216 : boom

	private const uint aniStar		= 0x00000001;		// 1
	/// <summary>
	/// Each effect owns one hex digit of activeMode, so several bits can be set at once and Update
	/// tests each with a mask.
	/// </summary>
	private const uint aniPokjuk	= 0x00000010;			// 16
	private const uint aniCoin		= 0x00000100;			// 256
	private const uint aniNStar		= 0x00001000;			// 4096
	private const uint aniEFond		= 0x00010000;		// 65536
	private const uint aniFire		= 0x00100000;		// 1048576
	private const uint aniBoom		= 0x01000000;		// 16777216

	private UISprite	spr;
	/// <summary>
	/// starKind picks one of two frame sets and starIndex the frame within it; the star, coin and
	/// new-star modes share both.
	/// </summary>
	private int			starKind;
	private int			starIndex;
	private int			pokjukIndex;
	private int			efondIndex;
	private int			fireIndex;
	private int			boomIndex;
	private float		alphaBlend;

	// sprite 初期値
	private float orgx;
	private float orgy;
	private float orgz;
	private float scalex;
	private float scaley;
	private float scalez;

	private float Qx;
	private float Qy;
	private float Qz;
	private float Qw;


	// setup用
	private float startX;
	/// <summary>
	/// startX and startY hold the origin passed to Enable, and every respawn scatters around them.
	/// cWidth is the spread for fire and boom, and a signed side offset for efond.
	/// </summary>
	private float startY;
	private float cWidth;

	// 動作変数
	private float curPosX;
	private float curPosY;
	/// <summary>
	/// These are per-tick velocities in most modes, but the new-star mode uses stepx as a radius
	/// and stepy as an angle in degrees.
	/// </summary>
	private float stepx;
	private float stepy;
	public  float curScale;
	public float	stepScale;

	private float curRot;
	private float stepRot;
	private float curBlend;
	/// <summary>
	/// Fire and boom use tBlend as their tick length in seconds; the other modes tick every 0.02 s.
	/// </summary>
	private float tBlend;
	private float stepBlend;
	private bool bigScaleCalc;
	/// <summary>
	/// Ticks left before the particle respawns or stops.
	/// </summary>
	private int lifeCount;

	// update用
	private uint activeMode = 0;
	/// <summary>
	/// Set from each Enable call's onOff. While one is true, a particle that ends is respawned.
	/// Turning an effect off therefore lets the live particle finish its count instead of cutting
	/// it short.
	/// </summary>
	private bool activeRunStar 		= false;
	private bool activeRunPokjuk	= false;
	private bool activeRunCoin		= false;
	private bool activeRunNStar		= false;
	private bool activeRunEFond		= false;
	private bool activeRunFire		= false;
	private bool activeRunBoom		= false;
	/// <summary>
	/// frameTick gathers elapsed time toward the next tick. frameTimer is the random delay before
	/// the sprite is first shown, and it counts down only once per Enable.
	/// </summary>
	private float frameTick = 0;
	private float frameTimer = 0;

	void Awake () {
		spr = this.gameObject.GetComponent<UISprite>();
		// Captures the prefab placement and pixel size; scalex and scaley stay the base size that
		// SetScaleRate multiplies for stars.
		orgx	= spr.transform.localPosition.x;
		orgy	= spr.transform.localPosition.y;
		orgz	= spr.transform.localPosition.z;
		scalex	= spr.width ;
		scaley	= spr.height ;
		scalez	= spr.transform.localScale.z ;

		Qx		= spr.transform.localRotation.x;
		Qy		= spr.transform.localRotation.y;
		Qz		= spr.transform.localRotation.z;
		Qw		= spr.transform.localRotation.w;
	}

	void Start () {
		// Hidden until the Enable delay runs out. The delay is always at least 0.01 s, so the
		// update routine turns the sprite on even when Start runs after an Enable call.
		spr.enabled = false;
		ResetStar();
	}
	
	void Update () {
		// Each set bit runs its routine once per frame; with no bit set the cell does nothing.
		if(activeMode == 0) return;

		if((activeMode & aniStar) != 0) UpdateStar();
		if((activeMode & aniPokjuk) != 0) UpdatePokjuk();
		if((activeMode & aniCoin) != 0) UpdateCoin();
		if((activeMode & aniNStar) != 0) UpdateNStar();
		if((activeMode & aniEFond) != 0) UpdateEFond();
		if((activeMode & aniFire) != 0) UpdateFire();
		if((activeMode & aniBoom) != 0) UpdateBoom();
	}

	private void UpdateStar () {
		// While the start delay counts down, the particle neither moves nor ages. The sprite turns
		// on in the frame the delay passes, and motion starts on the next frame.
		if(frameTimer > 0) {
			frameTimer -= Time.deltaTime;
			if(frameTimer <= 0) spr.enabled = true;
			return;
		}
		
		// Steps at most once per frame, and only after 0.02 s has gathered. Leftover time is
		// dropped, so at low frame rates the motion runs slower in real time.
		frameTick += Time.deltaTime;
		if(frameTick < 0.02f) return;
		frameTick = 0;
		
		lifeCount--;		
		// At the end of life, the particle respawns at once with no new delay if the effect is
		// still on. Otherwise the sprite hides and only this mode's bit is cleared.
		if(lifeCount <= 0) {
			if(activeRunStar) ReSetupStar();
			else {
				spr.enabled = false;
				activeMode &= ~aniStar;
			}
			return;
		}

		curPosX += stepx;
		curPosY += stepy;
		spr.transform.localPosition = new Vector3(curPosX, curPosY, orgz);
		
		// stepBlend is 1/lifeCount, so alpha nears 0 on the last tick; the clamp keeps it from
		// going negative.
		curBlend -= stepBlend;
		if(curBlend < 0) curBlend = 0;
		SetBlend(curBlend);

		curScale += stepScale;
		SetScaleRate(curScale);
	}

	private void UpdatePokjuk() {
		if(frameTimer > 0) {
			frameTimer -= Time.deltaTime;
			if(frameTimer <= 0) spr.enabled = true;
			return;
		}
		
		frameTick += Time.deltaTime;
		if(frameTick < 0.02f) return;
		frameTick = 0;

		lifeCount--;		
		if(lifeCount <= 0) {
			if(activeRunPokjuk) ReSetupPokjuk();
			else {
				spr.enabled = false;
				activeMode &= ~aniPokjuk;
			}
			return;
		}

		curPosX += stepx;
		// Gravity: stepy loses 0.05 a tick for the big seat and 0.03 otherwise.
		if(bigScaleCalc) stepy -= 0.05f;
		else stepy -= 0.03f;
		// While 10 or more ticks remain, stepy is floored at 0, so the particle rises or hovers
		// but never falls. At exactly 10 it gets -0.1 to start the drop, and below 10 it shrinks
		// instead of growing. Example: big, stepy 6 loses 0.05 a tick, so after at most 39 ticks
		// it is about 4 and still rising when the drop begins.
		if(lifeCount >= 10) {
			if(stepy < 0) stepy = 0;
			if(lifeCount == 10) stepy = -0.1f;
		}
		curPosY += stepy;
		spr.transform.localPosition = new Vector3(curPosX, curPosY, orgz);
		
		curBlend -= stepBlend;
		if(curBlend < 0) curBlend = 0;
		SetBlend(curBlend);

		if(lifeCount >= 10) curScale += stepScale;
		else curScale -= stepScale;
		SetPokjukScaleRate(curScale);
	}

	private void UpdateCoin() {
		if(frameTimer > 0) {
			frameTimer -= Time.deltaTime;
			if(frameTimer <= 0) spr.enabled = true;
			return;
		}
		
		frameTick += Time.deltaTime;
		if(frameTick < 0.02f) return;
		frameTick = 0;

		lifeCount--;		
		if(lifeCount <= 0) {
			if(activeRunCoin) ReSetupCoin();
			else {
				spr.enabled = false;
				activeMode &= ~aniCoin;
			}
			return;
		}
		
		// Coin frames cycle 0 to 11 and wrap, spinning within the chosen set one frame per tick.
		if(starIndex < 11) starIndex++;
		else starIndex=0;
		
		SetCoinFrame();
		
		// Horizontal speed gains 0.2 and vertical speed loses 0.5 each tick, so coins curve and
		// fall faster. Example: stepy -4 becomes -4.5, -5, -5.5 over three ticks.
		stepx += 0.2f;
		curPosX += stepx;		
		stepy -= 0.5f;
		curPosY += stepy;
		spr.transform.localPosition = new Vector3(curPosX, curPosY, orgz);
		
		curBlend -= stepBlend;
		if(curBlend < 0) curBlend = 0;
		SetBlend(curBlend);
		
		curScale += stepScale;
		SetCoinScaleRate(curScale);
	}

	private void UpdateNStar () {
		if(frameTimer > 0) {
			frameTimer -= Time.deltaTime;
			if(frameTimer <= 0) spr.enabled = true;
			return;
		}
		
		frameTick += Time.deltaTime;
		if(frameTick < 0.02f) return;
		frameTick = 0;
		
		lifeCount--;		
		if(lifeCount <= 0) {
			if(activeRunNStar) ReSetupNStar();
			else {
				spr.enabled = false;
				activeMode &= ~aniNStar;
			}
			return;
		}

		// The radius grows by half each tick, so a start of 4 gives 6, 9, 13.5. The angle turns 10
		// degrees a tick and wraps below 360. The offset is added to the fixed spawn point in
		// curPosX and curPosY, giving an outward spiral.
		stepx += stepx/2;
		stepy += 10;
		if(stepy >= 360) stepy -= 360;
		
		// 0.01745328 converts the degree angle to radians for Cos and Sin.
		float xx = Mathf.Cos( stepy * 0.01745328f) * stepx;
		float yy = -Mathf.Sin( stepy * 0.01745328f) * stepx;
		spr.transform.localPosition = new Vector3(curPosX + xx, curPosY + yy, orgz);
		
		curBlend -= stepBlend;
		if(curBlend < 0) curBlend = 0;
		SetBlend(curBlend);

		curScale += stepScale;
		SetPokjukScaleRate(curScale);
	}

	private void UpdateEFond() {
		if(frameTimer > 0) {
			frameTimer -= Time.deltaTime;
			if(frameTimer <= 0) spr.enabled = true;
			return;
		}
		
		frameTick += Time.deltaTime;
		if(frameTick < 0.02f) return;
		frameTick = 0;

		lifeCount--;		
		if(lifeCount <= 0) {
			if(activeRunEFond) ReSetupEFond();
			else {
				spr.enabled = false;
				activeMode &= ~aniEFond;
			}
			return;
		}

		// x
		if(cWidth < 0) curPosX +=stepx;
		else curPosX -=stepx;
		
		// y
		if(bigScaleCalc) stepy -= 0.06f;
		else stepy -= 0.04f;
		// As in pokjuk, stepy is floored at 0 while 10 or more ticks remain and set to -0.1 at 10.
		// Sideways, the particle moves against the sign of cWidth, which carries it from its side
		// back toward and past the origin.
		if(lifeCount >= 10) {
			if(stepy < 0) stepy = 0;
			if(lifeCount == 10) stepy = -0.1f;			
		}
		curPosY += stepy;
		spr.transform.localPosition = new Vector3(curPosX, curPosY, orgz);
		
		curBlend -= stepBlend;
		if(curBlend < 0) curBlend = 0;
		SetBlend(curBlend);

		if(lifeCount >= 10) curScale += stepScale;
		else curScale -= stepScale;
		SetEFondScaleRate(curScale);
	}

	private void UpdateFire() {
		if(frameTimer > 0) {
			frameTimer -= Time.deltaTime;
			if(frameTimer <= 0) spr.enabled = true;
			return;
		}
		
		frameTick += Time.deltaTime;
		// Fire ticks at its own random interval tBlend, 0.02 to 0.09 s, so flames play at
		// different speeds.
		if(frameTick < tBlend) return;
		frameTick = 0;
		
		lifeCount--;
		// The frame index moves before the life check and stops at 14. With lifeCount 15, ticks 1
		// to 14 show Fire1 to Fire14 and tick 15 respawns.
		if(fireIndex < 14) fireIndex ++;
		
		if(lifeCount <= 0) {
			if(activeRunFire) {
				ReSetupFire();
			}
			else {
				spr.enabled = false;
				activeMode &= ~aniFire;
			}				
			return;
		}
		
		// From frame 7 on, the flame rises 4 units a tick.
		if(fireIndex > 6) curPosY += 4;
		SetFireFrame();
		spr.transform.localPosition = new Vector3(curPosX, curPosY, orgz);
	}
	

	private void UpdateBoom() {
		if(frameTimer > 0) {
			frameTimer -= Time.deltaTime;
			if(frameTimer <= 0) spr.enabled = true;
			return;
		}
		
		frameTick += Time.deltaTime;
		if(frameTick < tBlend) return;
		frameTick = 0;
		
		lifeCount--;		
		// As with fire, frames boom1 to boom14 play over 14 ticks and the fifteenth respawns; the
		// boom never moves.
		if(boomIndex < 14) boomIndex++;

		if(lifeCount <= 0) {
			if(activeRunBoom) {
				ReSetupBoom();
			}
			else {
				spr.enabled = false;
				activeMode &= ~aniBoom;
			}				
			return;
		}
		SetBoomFrame();
	}	
	
	/// <summary>
	/// Changes alpha only; the colour is always white.
	/// </summary>
	private void SetBlend(float per) {
		spr.color = new Color(1,1,1, per);
	}

	/// <summary>
	/// Moves the sprite and records the spot as the new spawn point, which each ReSetup copies into
	/// curPosX and curPosY.
	/// </summary>
	private void SetPosition(float x, float y, float z) {
		orgx = x;
		orgy = y;
		orgz = z;
		spr.transform.localPosition = new Vector3(x, y, z);
	}
	
	private void SetScale(float x, float y, float z) {
		scalex	= x;
		scaley	= y;
		scalez	= z;
		spr.width = (int)x;
		spr.height = (int)y;
	}

	/// <summary>
	/// Scales the size captured in Awake. NGUI sizes are whole pixels, so the product is truncated:
	/// width 40 at scale 0.97 gives 38.
	/// </summary>
	private void SetScaleRate(float scale) {
		spr.width  = (int)(scalex * scale);
		spr.height = (int)(scaley * scale);
	}
	
	/// <summary>
	/// One draw chooses both values: below 50 picks set 0, and the frame is the draw mod 8.
	/// Example: 73 gives set 1, frame 1, so SetStarFrame shows cSTAR9.
	/// </summary>
	private void ResetStar() {
		int rnd = Random.Range(0, 100);
		if(rnd < 50) starKind = 0;
		else starKind = 1;
		starIndex	= rnd % 8;
	}
	
	private void SetStarFrame() {
		int fIndex = starKind*8 + starIndex;
		spr.spriteName =  "cSTAR" + fIndex;
	}
	
	private void ReSetupStar() {
		// Spawns within 10 units sideways and 5 up or down of the origin. Integer Random.Range
		// excludes its upper bound, so lifeCount is 10 to 29.
		float csX = Random.Range(startX - 10, startX + 10);
		float csY = Random.Range(startY - 5, startY + 5);
		lifeCount = Random.Range(10, 30);
		ResetStar();
		SetStarFrame();
		SetPosition(csX, csY, 0);
		stepx = Random.Range(0.5f, 2);
		stepy = Random.Range(0.5f, 2);
		
		curPosX = orgx;
		curPosY = orgy;
		
		curBlend = 1;
		tBlend = 0;
		stepBlend = 1.0f / lifeCount;
		SetBlend(curBlend);
		
		curScale = 1;
		// 0.01 to 0.1, less 0.05, gives -0.04 to 0.05, so a star may shrink or grow each tick.
		stepScale = 0.01f * Random.Range(1.0f, 10);
		stepScale -= 0.05f;
		SetScaleRate(curScale);
	}
	
	/// <summary>
	/// Turning on resets the tick clock, draws a start delay of 0.01 to 1.49 s and spawns at once.
	/// Turning off only clears activeRunStar, so the bit is cleared when the current particle ends.
	/// </summary>
	public void EnableStar(bool onOff, float x, float y) {
		if(onOff) {
			startX = x;
			startY = y;
			frameTick = 0;
			frameTimer = 0.01f * Random.Range(1, 150);
			
			ReSetupStar();
			activeMode |= aniStar;
		}
		activeRunStar = onOff;
	}

	private void ResetPokjuk() {
		int rnd = Random.Range(0, 100);
		pokjukIndex	= rnd % 8;
	}
	
	private void SetPokjukFrame() {
		int fIndex = 20 + pokjukIndex;			// pokjuk start @ 20
		spr.spriteName = "cSTAR" + fIndex;
	}

	private void SetPokjukScaleRate(float scale) {
		// Pokjuk and the new star use a fixed 32-pixel base, not the size from Awake.
		float newscale = 32.0f * scale;
		spr.width  = (int)newscale;
		spr.height = (int)newscale;
	}
	
	private void ReSetupPokjuk() {
		float csX = Random.Range(startX - 10, startX + 10);
		float csY = Random.Range(startY - 5, startY + 5);
		lifeCount = Random.Range(20, 50);
		ResetPokjuk();
		SetPokjukFrame();
		SetPosition(csX, csY, 0);
		// Sideways drift is -0.4 to 0.6 a tick. Launch speed is 6 to 9.8 for the big seat and 3 to
		// 5.8 otherwise.
		stepx = Random.Range(0.1f, 1.1f);
		stepx -= 0.5f;
		if(bigScaleCalc) stepy = 0.2f * Random.Range(30, 50);
		else stepy = 0.2f * Random.Range(15, 30);
		
		curPosX = orgx;
		curPosY = orgy;
		
		curBlend = 1;
		tBlend = 0;
		stepBlend = 1.0f / lifeCount;
		SetBlend(curBlend);
		
		// Starts at 0.01 to 0.49 of 32 pixels and grows until 10 ticks remain.
		curScale = 0.01f * Random.Range(1, 50);
		stepScale = 0.01f * Random.Range(1, 10);
		SetPokjukScaleRate(curScale);
	}

	public void EnablePokjuk(bool onOff, float x, float y, bool bigScale) {
		if(onOff) {
			startX = x;
			startY = y;
			// Stored before ReSetupPokjuk, because it chooses the launch speed there and the
			// gravity in UpdatePokjuk.
			bigScaleCalc = bigScale;
			frameTick = 0;
			frameTimer = 0.01f * Random.Range(1, 150);
			
			ReSetupPokjuk();
			activeMode |= aniPokjuk;
		}
		activeRunPokjuk = onOff;
	}

	private void ResetCoin() {
		int rnd = Random.Range(0, 100);
		if(rnd < 50) starKind = 0;
		else starKind = 1;
		// The frame is the draw mod 12 within the chosen 12-frame set, so sprites run eCoin0 to
		// eCoin23.
		starIndex	= rnd % 12;
	}
	
	private void SetCoinFrame() {
		int fIndex = starKind*12 + starIndex;
		spr.spriteName =  "eCoin" + fIndex;
	}

	private void SetCoinScaleRate(float scale) {
		float newscale = 64.0f * scale;
		spr.width  = (int)newscale;
		spr.height = (int)newscale;
	}
	
	private void ReSetupCoin() {
		float csX = Random.Range(startX - 10, startX + 10);
		float csY = Random.Range(startY - 5, startY + 5);
		int iRnd = Random.Range(0, 100);
		// Half the coins are mirrored to the other side of x = 0. The horizontal speed of 5 to 19
		// is then signed to point toward x = 0, and stepy starts downward at -2 to -9.
		if(iRnd < 50) csX = -csX;
		lifeCount = Random.Range(20, 50);
		ResetCoin();
		SetCoinFrame();
		SetPosition(csX, csY, 0);
		
		stepx = ( 1.0f * Random.Range(5, 20));
		if(csX > 0) stepx = -stepx;
		stepy = (1.0f * Random.Range(2, 10));
		stepy = -stepy;
		
		curPosX = orgx;
		curPosY = orgy;
		
		curBlend = 1;
		tBlend = 0;
		stepBlend = 1.0f / lifeCount;
		
		// Scale starts at 0.5 to 1.1 of 64 pixels and grows each tick.
		curScale = 0.1f * Random.Range(5, 12);
		stepScale = 0.01f * Random.Range(1, 10);
		SetCoinScaleRate(curScale);
	}

	public void EnableCoin(bool onOff, float x, float y) {
		if(onOff) {
			startX = x;
			startY = y;
			frameTick = 0;
			frameTimer = 0.01f * Random.Range(1, 150);
			
			ReSetupCoin();
			activeMode |= aniCoin;
		}
		activeRunCoin = onOff;
	}

	private void ResetNStar() {
		int rnd = Random.Range(0, 100);
		if(rnd < 50) starKind = 0;
		else starKind = 1;
		starIndex	= rnd % 8;
	}
	
	private void SetNStarFrame() {
		int fIndex = starKind*8 + starIndex;
		spr.spriteName =  "NStar" + fIndex;
	}
	
	private void ReSetupNStar() {
		float csX = Random.Range(startX - 10, startX + 10);
		float csY = Random.Range(startY - 5, startY + 5);
		lifeCount = Random.Range(10, 30);
		ResetNStar();
		SetNStarFrame();
		SetPosition(csX, csY, 0);
		
		stepx = 1.0f * Random.Range(1, 10);
		// stepx is the starting radius, 1 to 9, and stepy the starting angle, 1 to 359 degrees.
		stepy = 1.0f * Random.Range(1, 360);
		
		curPosX = orgx;
		curPosY = orgy;
		
		curBlend = 1;
		tBlend = 0;
		stepBlend = 1.0f / lifeCount;
		SetBlend(curBlend);
		
		curScale = 1;
		stepScale = 0.01f * Random.Range(1.0f, 10);
		SetPokjukScaleRate(curScale);
	}
	
	public void EnableNStar(bool onOff, float x, float y) {
		if(onOff) {
			startX = x;
			startY = y;
			frameTick = 0;
			frameTimer = 0.01f * Random.Range(1, 150);
			
			ReSetupNStar();
			activeMode |= aniNStar;
		}
		activeRunNStar = onOff;
	}

	private void ResetEFond() {
		int rnd = Random.Range(0, 100);
		efondIndex	= rnd % 16;
	}
	
	private void SetEFondFrame() {
		spr.spriteName =  "EFond" + efondIndex;
	}

	private void SetEFondScaleRate(float scale) {
		float newscale = 32.0f * scale;
		spr.width  = (int)newscale;
		spr.height = (int)newscale;
	}
	
	private void ReSetupEFond() {
		float csX = Random.Range(startX - 10, startX + 10);
		float csY = Random.Range(startY - 5, startY + 5);
		int iRnd = Random.Range(0, 100);
		// Half the time cWidth is made positive and half the time negative, so the spawn lands on
		// a random side of the origin at distance |cWidth|.
		if(iRnd < 50) {
			if(cWidth < 0) cWidth = -cWidth;
		} else {
			if(cWidth > 0) cWidth = -cWidth;
		}
		lifeCount = Random.Range(20, 50);
		ResetEFond();
		SetEFondFrame();
		SetPosition(csX + cWidth, csY, 0);
		
		// Sideways speed is 1 to 4.9. Launch speed is 5 to 9.8 for the big seat and 3 to 5.8
		// otherwise.
		stepx = 0.1f * Random.Range(10, 50);
		if(bigScaleCalc) stepy = 0.2f * Random.Range(25, 50);
		else stepy = 0.2f * Random.Range(15, 30);
		
		curPosX = orgx;
		curPosY = orgy;
		
		curBlend = 1;
		tBlend = 0;
		stepBlend = 1.0f / lifeCount;
		SetBlend(curBlend);
		
		curScale = 0.01f * Random.Range(1, 50);
		stepScale = 0.01f * Random.Range(1, 10);
		SetEFondScaleRate(curScale);
	}

	public void EnableEFond(bool onOff, float x, float y, float width, bool bigScale) {
		if(onOff) {
			startX = x;
			startY = y;
			cWidth = width;
			bigScaleCalc = bigScale;
			frameTick = 0;
			frameTimer = 0.01f * Random.Range(1, 150);
			
			ReSetupEFond();
			activeMode |= aniEFond;
		}
		activeRunEFond = onOff;
	}

	private void ResetFire() {
		fireIndex = 0;
	}
	
	private void SetFireFrame() {
		spr.spriteName =  "Fire" + fireIndex;
	}

	private void SetFireScaleRate(float scale) {
		spr.width  = (int)(48.0f * scale);
		spr.height = (int)(96.0f * scale);
	}
	
	private void ReSetupFire() {
		// Fire spreads across the full cWidth centred on startX and 3 units up or down, with a
		// fixed 15-tick life.
		float csX = Random.Range(startX - cWidth/2, startX + cWidth/2);
		float csY = Random.Range(startY - 3, startY + 3);
		lifeCount = 15;
		ResetFire();
		SetFireFrame();
		SetPosition(csX, csY, 0);
		
		stepx = 0;
		stepy = 0;
				
		curPosX = orgx;
		curPosY = orgy;
		
		curBlend = 1;
		SetBlend(curBlend);
		
		// Here tBlend is the tick length, 0.02 to 0.09 s.
		tBlend = 0.01f * Random.Range(2, 10);
		// Flames use a 48 by 96 pixel size.
		SetFireScaleRate(1);
	}

	public void EnableFire(bool onOff, float x, float y, float width) {
		if(onOff) {
			startX = x;
			startY = y;
			cWidth = width;
			frameTick = 0;
			frameTimer = 0.01f * Random.Range(1, 150);
			
			ReSetupFire();
			activeMode |= aniFire;
		}
		activeRunFire = onOff;
	}
	
	private void ResetBoom() {
		boomIndex = 0;
	}
	
	private void SetBoomFrame() {
		spr.spriteName =  "boom" + boomIndex;
	}

	private void SetBoomScaleRate(float scale) {
		spr.width  = (int)(128.0f * scale);
		spr.height = (int)(128.0f * scale);
	}
	
	private void ReSetupBoom() {
		float csX = Random.Range(startX - cWidth/2, startX + cWidth/2);
		// Boom spawns anywhere in a cWidth-wide square centred on the origin.
		float csY = Random.Range(startY - cWidth/2, startY + cWidth/2);
		lifeCount = 15;
		ResetBoom();
		SetBoomFrame();
		SetPosition(csX, csY, 0);
		
		stepx = 0;
		stepy = 0;
				
		curPosX = orgx;
		curPosY = orgy;
		
		curBlend = 1;
		SetBlend(curBlend);
		
		tBlend = 0.01f * Random.Range(2, 10);
		SetBoomScaleRate(1);
	}

	public void EnableBoom(bool onOff, float x, float y, float width) {
		if(onOff) {
			startX = x;
			startY = y;
			cWidth = width;
			frameTick = 0;
			frameTimer = 0.01f * Random.Range(1, 150);
			
			ReSetupBoom();
			activeMode |= aniBoom;
		}
		activeRunBoom = onOff;
	}
}
