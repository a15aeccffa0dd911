/*
 * Plays ceremony effects for four player seats by creating prefabs as children of NGUI panels.
 * Most effects are created and left alone, but the maubinh marker for each player is kept in
 * mauObjs so it can be toggled and removed by Reset. The all-kill burst is timed: CeremonyAllKill
 * queues three bursts for a player and sets the mode bit, then Update drives Update_AllKill until
 * no counts remain. Player indices outside 0–3 are ignored. For player 0, the win and hit-line
 * effects go under upPlayer0 rather than upPlayers[0].
 */
using UnityEngine;

public class PCereTest : MonoBehaviour
{
	const int nPlayers = 4;

	public static PCereTest Instance;
	public UIPanel[] upPlayers;
	public UIPanel upPlayer0;
	public GameObject pfAllKill;
	public GameObject pfMaubinh;
	public GameObject pfWin;
	public GameObject pfMainHit5;
	public GameObject pfMainHit3;
	public GameObject pfOtherHit5;
	public GameObject pfOtherHit3;
	public UIPanel upStart;
	public GameObject pfStart;

	const uint activeAllKill = 0x00010000;

	uint activeMode = 0;
	float aniAllKillTick;
	/// <summary>
	/// Bursts still owed to each player, lowered by one on each half-second tick.
	/// </summary>
	int[] aniAllKill = new int[nPlayers];
	GameObject[] mauObjs = new GameObject[nPlayers];

	void Awake()
	{
		Instance = this;
		for (int i = 0; i < nPlayers; i++)
			mauObjs[i] = null;
	}

	void Start ()
	{
	}

	public void Reset()
	{
		for (int i = 0; i < nPlayers; i++)
		{
			if (mauObjs[i] != null)
			{
				// Only the maubinh markers are destroyed, while all-kill counts and other effect
				// children stay.
				Destroy(mauObjs[i]);
				mauObjs[i] = null;
			}
		}
	}

	void Update () {
		if (activeMode == 0)
			return;
		
		if ( (activeMode & activeAllKill) != 0)
			Update_AllKill();
	}
	
	/// <summary>
	/// Runs at most every 0.5 s, and each player with a count left gets one burst per tick.
	/// anyBurst is set when any burst played, so the mode switches off one tick after the last
	/// burst.
	/// </summary>
	void Update_AllKill()
	{
		aniAllKillTick += Time.deltaTime;
		if (aniAllKillTick < 0.5f)
			return;
		aniAllKillTick = 0;

		bool anyBurst = false;
		for(int i = 0; i < nPlayers; i++) {
			if(aniAllKill[i] > 0) {
				aniAllKill[i]--;
				NGUITools.AddChild(upPlayers[i].gameObject, pfAllKill);
				anyBurst = true;
			}
		}
		
		if (!anyBurst)
			activeMode &= ~activeAllKill;
	}

	public void CeremonyAllKill(int player)
	{
		if (player < 0 || player >= nPlayers)
			return;

		// Assigned rather than added, so a repeated call restarts that player at three bursts.
		aniAllKill[player] = 3;
		// Starting at 1, above the 0.5 threshold, makes the first burst play on the next Update
		// instead of half a second later.
		aniAllKillTick = 1;
		activeMode |= activeAllKill;
	}

	public void EnableMaubinh(int player, bool onOff)
	{
		if (player < 0 || player >= nPlayers)
			return;
		
		if (onOff)
		{
			// Guarded so repeated enable calls keep one marker per player.
			if (mauObjs[player] == null)
			{
				mauObjs[player] = NGUITools.AddChild(upPlayers[player].gameObject, pfMaubinh);
				mauObjs[player].transform.Rotate(new Vector3(1,0,0) * 90.0f);
			}
		}
		else
		{
			if (mauObjs[player] != null)
			{
				Destroy(mauObjs[player]);
				mauObjs[player] = null;
			}
		}
	}

	public void CeremonyWinnner(int player)
	{
		if (player < 0 || player >= nPlayers)
			return;

		GameObject obj;
		if (player == 0)
			obj = NGUITools.AddChild(upPlayer0.gameObject, pfWin);
		else
			obj = NGUITools.AddChild(upPlayers[player].gameObject, pfWin);

		obj.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
	}

	public void CeremonyHitLine(int player, int hitLine)
	{
		if (player < 0 || player >= nPlayers)
			return;
		
		// A hitLine outside 0–2 leaves obj null, so nothing is created or positioned.
		GameObject obj = null;
		float px = 0;
		float py = 0;
		if(player == 0) {
			switch(hitLine) {
				case 0: 
					obj = NGUITools.AddChild(upPlayer0.gameObject, pfMainHit5);
					px = -270.0f;
					py = -150.0f;
					break;
				case 1:
					obj = NGUITools.AddChild(upPlayer0.gameObject, pfMainHit5);
					px = -270.0f;
					py = -50.0f;
					break;
				case 2:
					obj = NGUITools.AddChild(upPlayer0.gameObject, pfMainHit3);
					px = -180.0f;
					py = 50.0f;
					break;
				}
		}
		else {
			switch(hitLine) {
				case 0: 
					obj = NGUITools.AddChild(upPlayers[player].gameObject, pfOtherHit5);
					px = 145.0f;
					py = -25.0f;
					break;
				case 1:
					obj = NGUITools.AddChild(upPlayers[player].gameObject, pfOtherHit5);
					px = 150.0f;
					py = 35.0f;
					break;
				case 2:
					obj = NGUITools.AddChild(upPlayers[player].gameObject, pfOtherHit3);
					px = 120.0f;
					py = 85.0f;
					break;
				}
		}
		
		if (obj != null)
			obj.transform.localPosition = new Vector3(px, py, 0);
	}

	public void CeremonyStart()
	{
		GameObject obj = NGUITools.AddChild(upStart.gameObject, pfStart);
		obj.transform.localPosition = new Vector3(0,0,-5);
	}
}
