/*
 * Runs the card table for a four-seat, thirteen-card game: it builds 52 card objects, deals them
 * with animation, lets the local player swap cards by click or drag, checks the three lines of
 * that hand after every swap, and plays the highlight, fake-shuffle and win/lose tint effects.
 * Card slot i belongs to seat i/13 and position i%13; within a seat, positions 0-4, 5-9 and 10-12
 * form the head, middle and tail lines. Update dispatches each frame on the bits of activeMode,
 * which the public Enable methods set and clear. playerPocket holds the card value for each slot
 * and is kept in step with the displayed frames when cards are swapped.
 */
using UnityEngine;

public class CardMgr : MonoBehaviour
{
	/// <summary>
	/// Set in Awake; other classes reach this manager through it.
	/// </summary>
	public static CardMgr Instance;
	
	public GameObject pfCard;
	public UIPanel upCardTable;
	public UIPanel upCardMainTable;
	
	/// <summary>
	/// Indexed player*13 + pocket; slots 0-12 are the local player's cards, parented to
	/// upCardMainTable.
	/// </summary>
	private GameObject[] Cards = new GameObject[52];
	private cCard[] cCards = new cCard[52];
	
	private float frameSubTick;
	
	// ray..
	private uint activeMode;
	/// <summary>
	/// Each flag is one bit of activeMode; Update runs one routine for each bit that is set, so
	/// several effects can run at once.
	/// </summary>
	private uint activeRay = 1<<0;
	private uint activeDeal = 1<<1;
	private uint activeFake = 1<<2;
	private uint activeSPAni = 1<<3;
	
	/// <summary>
	/// Deal cursor: DealCards walks seats 0-3 for each pocket before moving to the next pocket.
	/// </summary>
	private int playerForCardDeal;
	private int pocketForCardDeal;
	
	// fake..
	private int fakeSQ;
	/// <summary>
	/// Seconds left until UpdateShowFake fires again; refilled with a random 1 to 3 seconds.
	/// </summary>
	private float fakeDelay;
	
	// highlight ani..
	private bool bActiveSpAni = true;
	private float spAniTick;
	private int spAniCount;
	private bool spResultAniFlag;
	
	
	// touch ray
	private int rayPickIndex;
	private int rayFocusIndex;
	private float rayMousePosX;
	private float rayMousePosY;
	private float rayMouseDownTick;
	private bool rayDragMode;
	private int rayMouseMode;		// 0=up,1=down
	// click ray
	private int rayPickedSel_1;
	private int rayPickedSel_2;
	
	private int[] playerPocket = new int[52];
	/// <summary>
	/// Entries 0-12 are the normal hit map for the local cards, entries 13-25 the special-hand hit
	/// map; 1 means tinted.
	/// </summary>
	private int[] hitCardFlag = new int[13*2];
	
	//
	private TraceJokbo traceJokbo;
	private TraceJokbo SPJokbo;
	private CHECK_JOKBO	JokboChecker;
	
	// player status, 0=null, 1=ready.
	private int[] playerState = new int[4];
	
	private uint[] lastJokboScore = new uint[3];
	/// <summary>
	/// One entry per line (head, middle, tail); true when that line keeps the ordering rule checked
	/// in UpdateRuleCheck.
	/// </summary>
	private bool[] lastOXRule = new bool[3];	// 1=ok,defalt=true
	
	/// <summary>
	/// Per seat, one byte per line at bit offset line*8; a nonzero byte marks a win.
	/// </summary>
	private uint[] saveWinLose = new uint[4];
	private uint SPJScore;
	
	/// <summary>
	/// Screen-to-virtual scale for a 960x640 layout; on a 1920-pixel-wide screen screenWRate is 0.5
	/// and appWRate is 2.
	/// </summary>
	private float screenWRate;
	private float screenHRate;
	private float appWRate;
	private float appHRate;
	
	
	void Awake()
	{
		Instance = this;
		
		traceJokbo = new TraceJokbo();
		SPJokbo = new TraceJokbo();
		JokboChecker = new CHECK_JOKBO();
		// Creates all 52 cards before Start configures them, since Start calls into cCards.
		CreatePrefab( 0, 52 );
		
		playerState[0] = 0;
		playerState[1] = 0;
		playerState[2] = 0;
		playerState[3] = 0;
		
		screenWRate = 960f/Screen.width;
		screenHRate = 640f/Screen.height;
		appWRate = Screen.width/960f;
		appHRate = Screen.height/640f;
		
		Debug.Log(gameObject.name);
	}
	
	/// <summary>
	/// The first 13 indexes go under the main table and are flagged as the local player's cards;
	/// the rest go under the shared table.
	/// </summary>
	void CreatePrefab( int startInx, int entry )
	{
		
		bool mainTable = false;
		for( int i=0;i<entry;i++ )
		{
			if( (startInx + i) < 13 ) {
				mainTable = true;
				Cards[ startInx + i ] = 
					NGUITools.AddChild( upCardMainTable.gameObject, pfCard );
			}
			else {
				mainTable = false;
				Cards[ startInx + i ] = 
					NGUITools.AddChild( upCardTable.gameObject, pfCard );
			}
			// The cCard component is cached so the rest of the class never looks it up again.
			cCards[ startInx + i ] = Cards[ startInx + i ].GetComponent( "cCard" ) as cCard;
			cCards[ startInx + i ].SetMyCard( mainTable );
		}
	}
	
	/// <summary>
	/// Places entry cards in a row from x, stepping stepX, with depth rising by one per card so
	/// later cards draw above earlier ones.
	/// </summary>
	void InitPos( float x, float y, float stepX, int startInx, int startDepth, int entry )
	{
		for( int i=0;i<entry;i++ )
		{
			cCards[startInx + i].SetPosition( x, y, 0 );
			cCards[startInx + i].SetDepth( startDepth );
			startDepth++;
			x += stepX;
		}
	}
	
	/// <summary>
	/// Same row layout as InitPos but writes the transform position directly instead of going
	/// through cCard.SetPosition.
	/// </summary>
	void ReInitPos( float x, float y, float stepX, int startInx, int startDepth, int entry )
	{
		for( int i=0;i<entry;i++ )
		{
			cCards[startInx + i].gameObject.transform.localPosition = new Vector3( x, y, 0);
			cCards[startInx + i].SetDepth( startDepth );
			startDepth++;
			x += stepX;
		}
	}
	
	
	void Start ()
	{
		string tagID;
		// Only the local cards get collider tags "C1".."C13", which PhasingTagID turns into touch
		// codes, so only they can be picked by the raycast.
		for( int i=0;i<52;i++ ) {
			if( i < 13 ) {
				tagID = ("C"+(i+1));
				cCards[i].SetColliderTagID( tagID );
				cCards[i].SetScale( 138, 192, 1 );
				cCards[i].SetFrame( i+1 );
			} else {
				// Other seats' cards are drawn at half size, with frame 53 until revealed.
				cCards[i].SetScale( 69, 96, 1 );
				cCards[i].SetFrame( 53 );
			}
			cCards[i].EnableObject( false );
		}
		
		//first player(0), x offset = 17, step 60
		InitPos( 17, -28, 60, 10, 0, 3);
		InitPos( 17, -118, 60, 5, 3, 5 );
		InitPos( 17, -208, 60, 0, 8, 5 );
		
		// second player(1), x offset = -300, step 24
		InitPos( -300, 250, 24, (13*1) + (10), 0, 3 );
		InitPos( -300, 206, 24, (13*1) + (5), 3, 5 );
		InitPos( -300, 162, 24, (13*1) + (0), 8, 5 );
		
		// third player(2), second x offset = -300, step 24
		InitPos( -300, 40, 24, (13*2) + (10), 0, 3 );
		InitPos( -300, -4, 24, (13*2) + (5), 3, 5 );
		InitPos( -300, -48, 24, (13*2) + (0), 8, 5 );
		
		// fourth player(3), fourth x offset = -300, step24
		InitPos( -300, -170, 24, (13*3) + (10), 0, 3 );
		InitPos( -300, -214, 24, (13*3) + (5), 3, 5 );
		InitPos( -300, -258, 24, (13*3) + (0), 8, 5 );
	}
	
	/// <summary>
	/// Returns every card and per-round value to its starting state; lastOXRule goes back to true,
	/// and bDivide is cleared so a later focus regain does not reset cards.
	/// </summary>
	public void ResetCards()
	{
		Color setC;
		setC = new Color(1,1,1,1);
		
		for( int i=0;i<52;i++ ) {
			cCards[i].SetTintColor(setC);
			cCards[i].EnableObject( false );
			playerPocket[i] = 0;
		}
		
		for( int i=0;i<4;i++ ) {
			playerState[i] = 0;
			saveWinLose[i] = 0;
		}
		
		for( int i=0;i<3;i++ ) {
			lastJokboScore[i] = 0;
			lastOXRule[i] = true;
		}
		
		SPJScore = 0;
		bDivide = false;
		isExit = false;
	}
	
	
	void Update()
	{
		// Nothing is active, so the frame costs only this check.
		if (activeMode == 0)
			return;
		
		if((activeMode & activeDeal) != 0) 
		{
			DealCards();
		}
		
		if((activeMode & activeFake) != 0)
		{
			UpdateShowFake();
		}
		
		if((activeMode & activeSPAni) != 0)
		{
			UpdateSPAni();
		}

		if((activeMode & activeRay) != 0) 
		{
			UpdateRay();
		}
	}
	
	/// <summary>
	/// Drives both input modes: a short press picks two cards in turn and swaps them, while a long
	/// press or a move past 20 pixels drags one card onto another.
	/// </summary>
	void UpdateRay()
	{
		if (Input.GetMouseButtonDown(0))
		{
			rayMouseMode = 1;
			rayDragMode = false;
			rayMouseDownTick = 0;
			
			// The card under the pointer at press time becomes rayPickIndex; EventMouseDown first
			// clears any earlier pick and focus.
			EventMouseDown( GetTagIDIndex() );
			
			rayMousePosX = Input.mousePosition.x;
			rayMousePosY = Input.mousePosition.y;
			
			SceneMain.Instance.SetUserActionInput();
		}
		
		if (rayMouseMode == 1) {
			rayMouseDownTick += Time.deltaTime;
		}
		
		// Only while a local card is held: the first frames test for a drag, later frames move the
		// card and track the card beneath it.
		if ((rayPickIndex != 0) && (rayPickIndex >= 101) && (rayPickIndex <= 113))	// touch
		{
			if (rayDragMode == false) {
				rayDragMode = isDrag();
				if (rayDragMode) {
					
					SOUND.Instance.playGround(SOUNDIDX.NS_MOVE, false);
					
					cCards[rayPickIndex-101].OnClickDragDown();
				} 
			} else {
				// Converts the card's edge from the 960x640 layout (centre 480,320) to screen
				// pixels so the raycast finds the card under the dragged one rather than the
				// dragged card itself.
				float ax = (480 + cCards[rayPickIndex-101].GetEdgeX()) * appWRate;
				float ay = (320 + cCards[rayPickIndex-101].GetEdgeY()) * appHRate;
				
				// Pointer movement since the press is scaled back to layout units before moving
				// the card.
				cCards[rayPickIndex-101].AutoMove( 1, (Input.mousePosition.x - rayMousePosX) * screenWRate, (Input.mousePosition.y - rayMousePosY) * screenHRate);
				RayFocusChange( GetTagIDIndex(ax,ay) );
			}
		}
		
		if (Input.GetMouseButtonUp(0))	// mouse_up
		{
			rayMouseMode = 0;
			rayMouseDownTick = 0;
			// Click mode: the first release selects and dims a card; the second release swaps if
			// it lands on a different card, and any other second release just cancels the
			// selection.
			if (rayDragMode == false) {
				// click mode
				if (rayPickedSel_1 == 0) {
					
					if( rayPickIndex >= 101 && rayPickIndex <= 113 ) {
						// pick first card.
						rayPickedSel_1 = rayPickIndex;
						cCards[rayPickedSel_1-101].OnClickUpToDisable();
					}
					
				} else {
					
					if( rayPickIndex >= 101 && rayPickIndex <= 113 ) {
						// pick second card.
						rayPickedSel_2 = rayPickIndex;
					}
					cCards[rayPickedSel_1-101].OnClickUpToEnable();
					if (rayPickedSel_1 != rayPickedSel_2 && rayPickedSel_2 != 0) {
						
						cCards[rayPickedSel_2-101].OnClickUpToEnable();
						
						RayCardChange( true, rayPickedSel_1, rayPickedSel_2);
					}
					rayPickedSel_1 = 0;
					rayPickedSel_2 = 0;
				}
			} else {
				// drag mode
				EventMouseUp( GetTagIDIndex() );
				rayDragMode = false;
			}
		}
	}
	
	/// <summary>
	/// Resets the animation count of every card not owned by the local player and puts seats 1-3
	/// back at the layout used in Start.
	/// </summary>
	public void ReSetExitCard()
	{
		for( int i=0; i < cCards.Length; i++ )
		{
			if( cCards[i].GetMyCard() == false ) { 
				cCards[i].AniCountSet( 0 );
			}
		}
		
		InitPos( -300, 250, 24, (13*1) + (10), 0, 3 );
		InitPos( -300, 206, 24, (13*1) + (5), 3, 5 );
		InitPos( -300, 162, 24, (13*1) + (0), 8, 5 );
		
		// third player(2), second x offset = -300, step 24
		InitPos( -300, 40, 24, (13*2) + (10), 0, 3 );
		InitPos( -300, -4, 24, (13*2) + (5), 3, 5 );
		InitPos( -300, -48, 24, (13*2) + (0), 8, 5 );
		
		// fourth player(3), fourth x offset = -300, step24
		InitPos( -300, -170, 24, (13*3) + (10), 0, 3 );
		InitPos( -300, -214, 24, (13*3) + (5), 3, 5 );
		InitPos( -300, -258, 24, (13*3) + (0), 8, 5 );
	}
	
	void OnApplicationFocus( bool input )
	{
		// Runs only when the app regains focus after dealing has started in this round.
		if( input==true && bDivide==true ) {
			isExit = true;
			ReSetExitCard();
		}
	}
		
	bool bDivide;
	public bool isExit;
	/// <summary>
	/// Deals one card per 0.01-second tick, or, when SceneMain has no _r_gameStart, deals every
	/// remaining card in one call without the rotation and scale animation.
	/// </summary>
	void DealCards()
	{
		bool isAcc = false;
		
		if( SceneMain.Instance._r_gameStart == null )
			isAcc = true;
		
		frameSubTick += Time.deltaTime;
		if( frameSubTick < 0.01f )
		{
			return;
		}
		frameSubTick = 0;
		bDivide = true;
		int AccInx;
		
		// Example: pocket 0 deals slots 0, 13, 26, 39, then pocket 1 deals 1, 14, 27, 40, so 52
		// steps finish the deal.
		AccInx = playerForCardDeal * 13 + pocketForCardDeal;
		if( isAcc ) {
			while( true )
			{
				AccInx = playerForCardDeal * 13 + pocketForCardDeal;
				// A pocket value of 0 means an empty slot, which is hidden instead of dealt.
				if( playerPocket[AccInx] == 0 ) {
					cCards[AccInx].EnableObject( false );
				} else {
					cCards[AccInx].SetFrame( 53 );				
					if( playerForCardDeal == 0) {
						// Only the local player's cards are set to turn to their real value after
						// the animation; the other seats stay on frame 53.
						cCards[AccInx].SetAfterAniFrame( true, playerPocket[AccInx] );
					}
					cCards[AccInx].SetAniMove( 0, 0, 400 );
					cCards[AccInx].EnableObject( true );
					if( playerForCardDeal == 0 )
						cCards[AccInx].EnableCollider( true );
				}
				// After seat 3 the cursor wraps to seat 0 of the next pocket; after pocket 12 the
				// deal bit is cleared and SceneMain is told the deal has ended.
				if( playerForCardDeal < 3 ) {			// "0,1,2,
					playerForCardDeal++;
				} else {
					SOUND.Instance.playGround(SOUNDIDX.NS_MOVE_DIV, false);
					playerForCardDeal = 0;
					if( pocketForCardDeal < 12 ) {
						pocketForCardDeal++;
					} else {
						activeMode &= ~activeDeal;
						SceneMain.Instance.CardsDealEnd();
						break;
					}
				}
			}
		} else {
			if( playerPocket[AccInx] == 0 ) {
				cCards[AccInx].EnableObject( false );
			} else {
				cCards[AccInx].SetFrame( 53 );
				if( playerForCardDeal == 0) {
					cCards[AccInx].SetAfterAniFrame( true, playerPocket[AccInx] );
				}
				
				cCards[AccInx].SetAniRotation( 10, 90 );
				// Other seats' cards also scale during the flight, since they are drawn at half
				// size.
				if( playerForCardDeal != 0 ) {
					cCards[AccInx].SetAniScale( 10, 2 );
				}
				cCards[AccInx].SetAniMove( 15, 0, 400 );
				cCards[AccInx].EnableObject( true );
				if( playerForCardDeal == 0 )
					cCards[AccInx].EnableCollider( true );
			}
			if( playerForCardDeal < 3 ) {			// "0,1,2,
				playerForCardDeal++;
			} else {
				SOUND.Instance.playGround(SOUNDIDX.NS_MOVE_DIV, false);
				playerForCardDeal = 0;
				if( pocketForCardDeal < 12 ) {
					pocketForCardDeal++;
				} else {
					activeMode &= ~activeDeal;
					SceneMain.Instance.CardsDealEnd();
				}
			}
		}
	}
	
	/// <summary>
	/// Every 1 to 3 seconds, up to three seat checks are made from fakeSQ; each ready seat not
	/// flagged as removed shows a fake card swap, with a chance of stopping early.
	/// </summary>
	void UpdateShowFake()
	{
		fakeDelay -= Time.deltaTime;
		if( fakeDelay > 0 )
			return;
		
		fakeDelay = Random.Range( 1.0f, 3.0f );
		Instance.isExit = false;
		bool canFake;
		int fakeCount;
		fakeCount = 0;
		for( int i=0;i<3;i++ )
		{
			canFake = false;
			if( playerState[fakeSQ] == 1 && 
				!SceneMain.Instance.isRemovePlayerCheckFlag(fakeSQ) ) {
				canFake = true;
			} 
			
			if( canFake ) {
				SetFakeAni( fakeSQ ); 
				fakeCount++;
				// Random.Range(1,100) on ints yields 1-99, so 29 of 99 values stop after this
				// seat.
				if( Random.Range( 1, 100 ) < 30 ) {
					break;
				}
			}
			// The seat cursor cycles 1, 2, 3, 1 and never reaches the local seat 0.
			if( fakeSQ < 3 )
				fakeSQ++;
			else
				fakeSQ = 1;
		}
		// No seat could fake, so the effect switches itself off until EnableFake turns it on
		// again.
		if( fakeCount == 0 ) {
			activeMode &= ~activeFake;
		} else {
			// Integer Random.Range(1,3) yields 1 or 2.
			fakeSQ = Random.Range( 1, 3 );
		}
	}
	
	/// <summary>
	/// Animates two different cards of one seat toward each other's original position; frames and
	/// playerPocket are not touched, so the swap is visual only.
	/// </summary>
	void SetFakeAni( int player )
	{
		int inx1, inx2;
		// Integer Random.Range(0,12) picks positions 0-11 of the seat.
		inx1 = player * 13 + Random.Range( 0, 12 );
		inx2 = player * 13 + Random.Range( 0, 12 );
		while( inx1 == inx2 )
		{
			inx2 = player * 13 + Random.Range( 0, 12 );
		}
		
		Vector3 pos1,pos2;
		pos1 = cCards[inx1].GetOrgPosition();
		pos2 = cCards[inx2].GetOrgPosition();
		
		cCards[inx1].SetAniMove( 10, pos2.x, pos2.y );
		cCards[inx2].SetAniMove( 10, pos1.x, pos1.y );
	}
	
	public bool isAllRuleTrue()
	{
		if( !lastOXRule[0] )	return false;
		if( !lastOXRule[1] ) return false;
		if( !lastOXRule[2] ) return false;
		
		return true;
	}
	public bool isAllRuleFalse()
	{
		if( lastOXRule[0] ) return false;
		if( lastOXRule[1] ) return false;
		if( lastOXRule[2] ) return false;
		
		return true;
	}
	
	//---------------------------------------
	// click, drag, ready
	int PhasingTagID( string id )
	{
		int res = 0;
		
		if( id == "C1" ) res = 101;
		else if( id == "C2" ) res = 102;
		else if( id == "C3" ) res = 103;
		else if( id == "C4" ) res = 104;
		else if( id == "C5" ) res = 105;
		else if( id == "C6" ) res = 106;
		else if( id == "C7" ) res = 107;
		else if( id == "C8" ) res = 108;
		else if( id == "C9" ) res = 109;
		else if( id == "C10" ) res = 110;
		else if( id == "C11" ) res = 111;
		else if( id == "C12" ) res = 112;
		else if( id == "C13" ) res = 113;
		
		return res;
	}
	
	/// <summary>
	/// Raycasts from a given screen point, up to 2 units deep, and returns the touch code of the
	/// hit collider or 0.
	/// </summary>
	int GetTagIDIndex(float x, float y)
	{
		Vector3 inp = new Vector3(x, y, Input.mousePosition.z);
		Ray r = UICamera.currentCamera.ScreenPointToRay(inp);
		RaycastHit rh;
		if (Physics.Raycast(r, out rh, 2))
		{
			return PhasingTagID(rh.collider.gameObject.tag);
		}
		
		return 0;
	}
	/// <summary>
	/// Same raycast as above, taken from the current mouse position.
	/// </summary>
	int GetTagIDIndex()
	{
		Ray r = UICamera.currentCamera.ScreenPointToRay(Input.mousePosition);
		RaycastHit rh;
		if (Physics.Raycast(r, out rh, 2))
		{
			return PhasingTagID(rh.collider.gameObject.tag);
		}
		
		return 0;
	}
	
	/// <summary>
	/// Ends any earlier pick or focus before recording the new pick; a press on no card leaves
	/// nothing picked.
	/// </summary>
	void EventMouseDown( int eventCode )
	{
		ResetRay();			// clear, reset..
		
		if( eventCode == 0 )
			return;
		
		if( eventCode >= 101 && eventCode <= 113 ) {
			rayPickIndex = eventCode;
			cCards[eventCode-101].OnClickDown();
		}
	}
	
	void EventMouseUp( int eventCode )
	{		
		// Releasing over the picked card itself counts as releasing over no card.
		if( rayPickIndex == eventCode )
			eventCode = 0;
		
		// A drag ends in a swap only when the held card and the focused card are both local cards
		// and differ; the codes are cleared so ResetRay does not restore them again.
		if( rayPickIndex >= 101 && rayPickIndex <= 113 
		 && rayFocusIndex >= 101 && rayFocusIndex <= 113 
		 && rayPickIndex != rayFocusIndex ) 
		{
			cCards[rayPickIndex-101].OnClickDragUp();
			cCards[rayFocusIndex-101].OnFocusLeave();
			
			if( eventCode >= 101 && eventCode <= 113 ) {
				cCards[eventCode-101].OnClickDragUp();
			}
			RayCardChange( true, rayPickIndex, rayFocusIndex);
			rayPickIndex = 0;
			rayFocusIndex = 0;
			eventCode = 0;
		}
		
		ResetRay();			// clear, reset..
		if( eventCode == 0 )
			return;
		
		if( eventCode >= 101 && eventCode <= 113 ) {
			cCards[eventCode-101].OnClickDragUp();
		}
	}

	/// <summary>
	/// Undoes the pick and focus visuals according to the current mode and restores full opacity on
	/// all 13 local cards.
	/// </summary>
	void ResetRay()
	{
		if( rayPickIndex >= 101 && rayPickIndex <= 113 ) {
			if( rayDragMode ) {
				cCards[rayPickIndex-101].OnClickDragUp();
			} else {
				cCards[rayPickIndex-101].OnClickUpToEnable();
			}
			rayPickIndex = 0;
		}
		
		if( rayFocusIndex >= 101 && rayFocusIndex <= 113 ) {
			cCards[rayFocusIndex-101].OnFocusLeave();
			rayFocusIndex = 0;
		}
		
		for(int i=0;i<13;i++) {
			cCards[i].Blending( 1 );
		}
	}
	
	/// <summary>
	/// Moves the focus highlight to the card under the dragged card, ignoring the held card and
	/// no-change cases; a move onto no card only clears the old focus.
	/// </summary>
	void RayFocusChange( int eventCode )
	{
		if( rayFocusIndex == eventCode ) {
			return;
		}
		if( rayPickIndex == eventCode ) {
			return;
		}
		
		if( rayFocusIndex >= 101 && rayFocusIndex <= 113 ) {
			cCards[rayFocusIndex-101].OnFocusLeave();
			rayFocusIndex = 0;
		}
		
		if( eventCode < 101 || eventCode > 113 ) {
			return;
		}
		
		SOUND.Instance.playGround(SOUNDIDX.NS_MOVE, false);
		
		rayFocusIndex = eventCode;
		cCards[eventCode-101].OnFocusEnter();
	}
	
	/// <summary>
	/// Counts as a drag when the button is held over 1 second or the pointer moved more than 20
	/// pixels on either axis; a move of 25,0 is a drag, 15,15 is not.
	/// </summary>
	bool isDrag()
	{
		bool res = false;
		if( rayMouseMode == 1 ) {
			// checking...
			if( rayMouseDownTick > 1 )
				return true;
			
			float sx = Input.mousePosition.x - rayMousePosX;
			float sy = Input.mousePosition.y - rayMousePosY;
			
			if( sx < 0 )
				sx = -sx;
			if( sy < 0 )
				sy = -sy;
			if( sx > 20 || sy > 20 ) // sが20でない場合、short clickになる
				res = true;
		}
		return res;
	}
	
	// aniOn : true = animation change card-frame & position
	void RayCardChange( bool aniOn, int sInx, int dInx )
	{
		if( sInx < 101 || sInx > 113 ) {
			return;
		}
		if( dInx < 101 || dInx > 113 ) {
			return;
		}
		
		int sFram, dFram;
		sFram = cCards[sInx-101].GetFrame();
		dFram = cCards[dInx-101].GetFrame();
		
		Vector3 sPos, dPos;
		sPos = cCards[sInx-101].GetOrgPosition();
		dPos = cCards[dInx-101].GetOrgPosition();

		// playerPocket takes the swapped frames so the rule check below reads the new order.
		playerPocket[sInx-101] = dFram;
		playerPocket[dInx-101] = sFram;

		cCards[sInx-101].SetFrame( dFram );
		cCards[dInx-101].SetFrame( sFram );
		
		if( aniOn ) {
			// Each card moves to the other's original position, so slot positions stay fixed while
			// values trade places.
			cCards[sInx-101].SetAniMove( 10, dPos.x, dPos.y ); // position
			cCards[dInx-101].SetAniMove( 10, sPos.x, sPos.y ); // position
		}
		
		SOUND.Instance.playGround(SOUNDIDX.NS_MOVE, false);
		// Every swap re-scores the hand.
		UpdateRuleCheck();
	}

	/// <summary>
	/// Returns entry local cards to their home position with the given depths, full opacity and
	/// unit scale.
	/// </summary>
	void InitCards( int startInx, int startDepth, int entry )
	{
		for( int i=0; i<entry; i++ )
		{
			cCards[startInx + i].AutoMove( 0, 0, 0 );
			cCards[startInx + i].SetDepth( startDepth );
			cCards[startInx + i].Blending( 1.0f );
			cCards[startInx + i].ScaleRate( 1.0f, 1.0f, 1.0f );
			startDepth++;
		}
	}
	
	// selLine : 0=head, 1=middle, 2=tail
	//---------------------------------------
	// trace jokbo..
	void UpdateHitCards( int selLine )
	{
		int offset=0; 
		int count=5;
		
		if( selLine == 0 ) {
			offset = 0;
		} else if( selLine == 1 ) {
			offset = 5;
		} else if( selLine == 2 ) {
			offset = 10; count = 3;
		}
		Color setC, orgCol;
		setC = new Color(0.7f,0.8f,1.0f,1.0f);	// light-blue..
		orgCol = new Color(1,1,1,1);

		for( int i=0;i<count;i++ )
		{
			if( traceJokbo.isHitCard(i) ) {
				cCards[offset + i].SetTintColor( setC );
				hitCardFlag[offset+i] = 1;
			} else {
				cCards[offset + i].SetTintColor( orgCol );
				hitCardFlag[offset+i] = 0;	// for sp high light. 0=normal, 1=high light
			}
		}
	}
	/// <summary>
	/// Marks all 13 local cards as hits in the normal map.
	/// </summary>
	void AllHitCards()
	{
		for( int i=0;i<13;i++ )
		{
			hitCardFlag[i] = 1;
		}
	}
	
	/// <summary>
	/// Copies SPJokbo's hits for the 13 local cards into the special map (entries 13-25).
	/// </summary>
	void SPMappingHitCards()
	{
		for( int i=0;i<13;i++ ) {
			if( SPJokbo.isHitCard(i) )
				hitCardFlag[13+i] = 1;
			else
				hitCardFlag[13+i] = 0;
		}
	}
	
	// mapLevel : 0=normal, 1=highlight-map
	void UpdateHitColorFromMap( int mapLevel )
	{
		int offset = mapLevel*13;
		Color setC, orgCol;
		setC = new Color(0.7f,0.8f,1.0f,1.0f);	// light-blue..
		orgCol = new Color(1,1,1,1);
		
		for( int i=0;i<13;i++ ) 
		{
			if( hitCardFlag[offset+i] > 0 ) 
				cCards[i].SetTintColor( setC );
			else 
				cCards[i].SetTintColor( orgCol );
		}
	}
	
	// 카드색을 모두 기본색으로 되돌림..
	void UpdateResetCardColor()
	{
		Color orgCol;
		orgCol = new Color(1,1,1,1);
		
		for( int i=0;i<13;i++ )
		{
			cCards[i].SetTintColor( orgCol );
		}
	}
	
	// special ani..
	void EnableSPAni( bool onOff )
	{
		if( onOff ) {
			UpdateHitColorFromMap( 1 );
			activeMode |= activeSPAni;
			if( SPJScore>0 ) {
				PlayerInfo0.Instance.EnableSPJokboOnMaking( true, (int)SPJScore );
			}
		} else {
			UpdateHitColorFromMap( 0 );
			activeMode &= ~activeSPAni;
			PlayerInfo0.Instance.EnableSPJokboOnMaking( false, 0 );
			if( spResultAniFlag ) {
				spResultAniFlag = false;
				PlayerInfo0.Instance.ActionAniEJokbo((int)SPJScore);
				PCereTest.Instance.EnableMaubinh(0, true);
			}
		}
		// Both paths restart the blink timer so a new run starts from the first band.
		spAniTick = 0;
		spAniCount = 0;
	}
	
	/// <summary>
	/// Stores a special score and hit map from outside and starts the blink; spResultAniFlag makes
	/// the blink's end play the result animation.
	/// </summary>
	public void ResultSPResultAni( uint spJokbo )
	{
		SPJScore = spJokbo;
		SPMappingHitCards();
		spResultAniFlag = true;
		PlayerInfo0.Instance.ReadyAniEJokbo((int)spJokbo);
		EnableSPAni( true );
	}
	
	/// <summary>
	/// Steps every 0.02 seconds; each band is 20 steps. At steps 21, 41, 61 and 81 the highlight
	/// turns off, on, off, on, and at step 100 (band 5) the blink ends and may run again.
	/// </summary>
	void UpdateSPAni()
	{
		spAniTick += Time.deltaTime;
		if( spAniTick < 0.02f )
			return;
		
		spAniTick = 0;
		spAniCount++;
		
		int band = spAniCount / 20;
		
		if( band == 1 ) {
			if( spAniCount % 20 == 1 ) {
				UpdateResetCardColor();
				PlayerInfo0.Instance.EnableSPJokboOnMaking( false, (int)SPJScore );
			}
		}
		if( band == 2 ) {
			if( spAniCount % 20 == 1 ) {
				UpdateHitColorFromMap( 1 );
				PlayerInfo0.Instance.EnableSPJokboOnMaking( true, (int)SPJScore );
			}
		}
		if( band == 3 ) {
			if( spAniCount % 20 == 1 ) {
				UpdateResetCardColor();
				PlayerInfo0.Instance.EnableSPJokboOnMaking( false, (int)SPJScore );
			}
		}
		if( band == 4 ) {
			if( spAniCount % 20 == 1 ) {
				UpdateHitColorFromMap( 1 );
				PlayerInfo0.Instance.EnableSPJokboOnMaking( true, (int)SPJScore );
			}
		}
		if( band == 5 ) {
			EnableSPAni( false );
			bActiveSpAni = true;
		}
	}
	
	/// <summary>
	/// Rearranges only the displayed frames of the local cards with SortCardsDragon, and only when
	/// the whole-hand grade is 16 or 17; all cards are then tinted as hits.
	/// </summary>
	public void DragonSetSort()
	{
		uint[] car = new uint[13];
		uint[] des = new uint[13];
		for(int i=0;i<13;i++) {
			car[i] = (uint)playerPocket[i];
		}
		uint sScore = 100;
		sScore = JokboChecker.Get_SusunJokboGrade( car );
		if( sScore != 16 && sScore != 17 )
			return;
		
		des = traceJokbo.SortCardsDragon( car, 13 );
		
		for(int i=0;i<13;i++) {
			cCards[i].SetFrame( (int)des[i] );
		}
		
		AllHitCards();
		UpdateHitColorFromMap( 0 );
	}
	
	//---------------------------------------
	public void UpdateRuleCheck()
	{
		// Slot 0 empty means no cards have been set, so there is nothing to score.
		if( playerPocket[0] == 0 )
			return;

		uint[] tBuff = new uint[13];
		uint[] jSave = new uint[3];
		bool[] rSave = new bool[3];
		uint[] sBuff1 = new uint[5];
		uint[] sBuff2 = new uint[5];
		uint[] sBuff3 = new uint[3];
		uint[] giant = new uint[13];
		uint[] susunValue = new uint[3];
		uint scoreSpFlush, spScore;
		
		//head-jokbo..
		for( int i=0; i<5; i++)
		{
			tBuff[i] = (uint)playerPocket[i];
			giant[i] = tBuff[i];
			sBuff1[i] = tBuff[i];
		} 
		// Each UpdateHitCards call follows its line's GetJokboScore and comes before the next one,
		// so the hits painted follow that line's scoring.
		jSave[0] = traceJokbo.GetJokboScore( tBuff, 5 );
		
		// check barrel...
		susunValue[0] = JokboChecker.Get_SusunJokboGrade( sBuff1 );
		
		UpdateHitCards( 0 );
		
		//mid-jokbo..
		for( int i=0; i<5; i++)
		{
			tBuff[i] = (uint)playerPocket[5 + i];
			giant[5 + i] = tBuff[i];
			sBuff2[i] = tBuff[i];
		} 
		jSave[1] = traceJokbo.GetJokboScore( tBuff, 5 );
		
		// check barrel...
		susunValue[1] = JokboChecker.Get_SusunJokboGrade( sBuff2 );
		
		UpdateHitCards( 1 );
		
		//tail-jokbo..
		for( int i=0; i<3; i++)
		{
			tBuff[i] = (uint)playerPocket[10 + i];
			giant[10 + i] = tBuff[i];
			sBuff3[i] = tBuff[i];
		} 
		jSave[2] = traceJokbo.GetJokboScore( tBuff, 3 );
		
		// check barrel...
		susunValue[2] = JokboChecker.Get_SusunJokboGrade( sBuff3 );

		UpdateHitCards( 2 );
		
		//========
		scoreSpFlush = JokboChecker.Get_SusunJokboGrade( giant );
		
		// A whole-hand grade of 16 or 17 overrides the per-line grades with 16, 100, 100.
		if( scoreSpFlush == 16 || scoreSpFlush == 17 ) {
			susunValue[0] = 16;
			susunValue[1] = 100;
			susunValue[2] = 100;
		}
		
		// Phase 4 : if barrel array-3, then confirm big-result..
		//-----------------------------------------------
		if( susunValue[0] == susunValue[1] && 
			susunValue[1] == susunValue[2] ) 
		{
			if( JokboChecker.isBigAforNumAndType( sBuff1, sBuff2 ) ) susunValue[0]++;
			if( JokboChecker.isBigAforNumAndType( sBuff1, sBuff3 ) ) susunValue[0]++;
			
			if( JokboChecker.isBigAforNumAndType( sBuff2, sBuff1 ) ) susunValue[1]++;
			if( JokboChecker.isBigAforNumAndType( sBuff2, sBuff3 ) ) susunValue[1]++;
			
			if( JokboChecker.isBigAforNumAndType( sBuff3, sBuff1 ) ) susunValue[2]++;
			if( JokboChecker.isBigAforNumAndType( sBuff3, sBuff2 ) ) susunValue[2]++;
			
		} else {
			//--------------------------------
			if( susunValue[0] == susunValue[1] ) {
				if( JokboChecker.isBigAforNumAndType( sBuff1, sBuff2 ) ) {
					susunValue[0] += 1;
				} else {
					susunValue[1] += 1;
				}
				
			} else if( susunValue[1] == susunValue[2] ) {
				if( JokboChecker.isBigAforNumAndType( sBuff2, sBuff3 ) ) {
					susunValue[1] += 1;
				} else {
					susunValue[2] += 1;
				}
			}
		}
		//-----------------------------------
		
		rSave[0] = true;
		rSave[1] = true;
		rSave[2] = true;
		
		
		if(susunValue[0] < susunValue[1] || susunValue[0] < susunValue[2]) {	// head-check
			rSave[0] = false;
		}
		if(susunValue[0] < susunValue[1] || susunValue[1] < susunValue[2]) {	// mid-check
			rSave[1] = false;
		}
		if(susunValue[0] < susunValue[2] || susunValue[1] < susunValue[2]) {	// tail-check
			rSave[2] = false;
		}

		// save last status
		for( int i=0; i<3; i++)
		{
			lastJokboScore[i] = jSave[i];
			lastOXRule[i] = rSave[i];
		}

		DrarezaGameMain.Instance.EnableRuleChecker( true, rSave[0], rSave[1], rSave[2] );
		// Rule-out is set for seat 0 whenever any line fails.
		if( !isAllRuleTrue() )
			DrarezaGameMain.Instance.SetRuleOut( 0, true );
		else
			DrarezaGameMain.Instance.SetRuleOut( 0, false );
		
		//---------
		// trace sp jokbo..
		if((jSave[0]>>16) >= 2) {
			for( int i=0;i<13;i++ ) {
				tBuff[i] = (uint)playerPocket[i];
			}
			
			spScore = SPJokbo.GetSPJokboScore( tBuff, 13 );
			
			// These special scores override the line ordering, so all three lines are marked
			// valid.
			if( spScore == 13 || spScore == 1 || spScore == 3 || spScore == 5 ) {
				lastOXRule[0] = true;
				lastOXRule[1] = true;
				lastOXRule[2] = true;
				
				DrarezaGameMain.Instance.EnableRuleChecker( true, true, true, true );
				DrarezaGameMain.Instance.SetRuleOut( 0, false );
			}
			if( spScore > 0 ) {
				SPJScore = spScore;
				SPMappingHitCards();
				// The highlight starts only if no blink is running, so repeated swaps do not
				// restart it.
				if( bActiveSpAni ) {
					bActiveSpAni = false;
					EnableSPAni( true );
				}
			}
		}
	}

	public uint GetLastJokboScore( int set_012 )
	{
		return lastJokboScore[set_012];
	}
	
	public bool GetLastOXRule( int set_012 )
	{
		return lastOXRule[set_012];
	}
	
	/// <summary>
	/// Scores any seat's 13 cards with SPJokbo; seats outside 0-3 give 0.
	/// </summary>
	public uint GetSPJokboScore( int player )
	{
		uint[] bBuff = new uint[13];
		if( player < 0 || player > 3 ) {
			return 0;
		} 
		int playerPos = player * 13;
		for( int i=0;i<13;i++ )
		{
			bBuff[i] = (uint)playerPocket[playerPos + i];
		}
		return SPJokbo.GetSPJokboScore( bBuff, 13 );
	}
	//----------------------------------------
	public void ResetJustColorCards()
	{
		Color setC;
		setC = new Color(1,1,1,1);
		
		for( int i=0;i<52;i++ ) {
			cCards[i].SetTintColor(setC);
		}
	}
	
	//-----------------------
	public void SetPlayerState( int player, int state )
	{
		if( player < 0 || player > 3 ) {
			return;
		}
		playerState[player] = state;
	}
	public int GetPlayerState( int player )
	{
		if( player < 0 || player > 3 ) {
			return 0;
		}
		return playerState[player];
	}
	public void SetPlayerCards( int player, int pos, int cardInx )
	{
		// 729 is stored as 53 before the range checks, so it passes the 0-53 check.
		if( cardInx == 729 ) {
			cardInx = 53;
		}
		if( player < 0 || player > 3 ) {
			return;
		}
		if( pos < 0 || pos > 12 ) {
			return;
		}
		if( cardInx < 0 || cardInx > 53 ) {
			return;
		}
		playerPocket[player*13 + pos] = cardInx;
	}
	public int GetMyCardIndex( int pos )
	{
		if( pos < 0 || pos > 12 ) {
			return 0;
		}
		return playerPocket[pos];
	}
	/// <summary>
	/// Copies count values of one seat from sPos into buf; out-of-range requests return with buf
	/// unchanged.
	/// </summary>
	public void GetCardIndex( int player, uint[] buf, int sPos, int count )
	{
		if( player < 0 || player > 3 ) {
			return;
		}
		if( ( sPos + count ) > 13 ) {
			return;
		}
		int ppos = player*13 + sPos;
		for(int i=0;i<count;i++ )
		{
			buf[i] = (uint)playerPocket[ppos + i];
		}
	}
	/// <summary>
	/// stepLevel 0, 1, 2 selects head (slots 0-4), middle (5-9) or tail (10-12) of the seat.
	/// </summary>
	public int GetTopCardScore( int player, int stepLevel)
	{
		uint[] buff = new uint[15];
		int bCount = 5;					// stepLevel == 0 || stepLevel == 1
		if( stepLevel == 2 ) {
			bCount = 3;
		}
		
		int sPos = 0;
		if( stepLevel == 1 ) {
			sPos = 5;
		} else if( stepLevel == 2 ) {
			sPos = 10;
		}
		GetCardIndex( player, buff, sPos, bCount);
		return traceJokbo.GetTopCardScore( buff, bCount );
	}
	
	/// <summary>
	/// Redraws count cards of a seat from playerPocket, starting at player*13 + sPos.
	/// </summary>
	public void UpdateCardFrame( int player, int sPos, int count )
	{
		int ppos = player*13 + sPos;
		for(int i=0;i<count;i++ )
		{
			cCards[ppos + i].SetFrame( playerPocket[ppos+i] );
		}
	}
	
	public void PaintColorToCards( int player, int sPos, int count, Color col ) 
	{
		int ppos = player*13 + sPos;
		for(int i=0;i<count;i++ )
		{
			cCards[ppos + i].SetTintColor( col );
		}		
	}
	
	public void SaveMarkWinLosePart( int player, int set123, bool isLose )
	{
		if( player < 0 || player > 3 )
			return;
		
		uint temp = 1;
		if(isLose)
			temp = 0;
		
		// set123 is 0, 1 or 2 here, giving byte offsets 0, 8 and 16.
		temp <<= (set123 * 8);
		
		saveWinLose[player] |= temp;
	}
	
	public void MarkWinLosePart( int player, int set123 )
	{
		int sPos = 0;
		int pCount = 5;
		if( set123 == 1 ) {
			sPos = 5;
		} else if( set123 == 2 ) {
			sPos = 10;
			pCount = 3;
		}
		uint temp = (saveWinLose[player] >> (set123*8))&0x000000ff;
		
		if( temp == 0 ) {		// lose
			PaintColorToCards( player, sPos, pCount, new Color(0.6f,0.6f,0.6f,1) );
		} else {				// win
			PaintColorToCards( player, sPos, pCount, new Color(1,1,1,1) );
		}
	}
	
	public void EnableFake( bool onOff )
	{
		if( onOff ) {
			activeMode |= activeFake;
			// The first fake fires after 1 to 3 seconds and starts at seat 1 or 2.
			fakeDelay = Random.Range(1.0f, 3.0f);
			fakeSQ = Random.Range(1, 3);
		} else {
			activeMode &= ~activeFake;
		}
	}
	
	/// <summary>
	/// Clears all pick, drag and click state and returns the local cards home before turning input
	/// on or off, so no half-finished pick carries over.
	/// </summary>
	public void EnableCardsCollider( bool onOff )
	{
		rayDragMode = false;
		rayMouseMode = 0;
		rayPickedSel_1 = 0;
		rayPickedSel_2 = 0;
		rayPickIndex = 0;
		rayFocusIndex = 0;
		// init..
		InitCards(10,0,3);
		InitCards(5,3,5 );
		InitCards(0,8,5 );
		
		if( onOff ) {
			activeMode |= activeRay;
		} else {
			activeMode &= ~activeRay;
		}
	}
	
	// play pre..
	public void DisableCardsColliderPre()
	{
		rayDragMode = false;
		rayMouseMode = 0;
		rayPickedSel_1 = 0;
		rayPickedSel_2 = 0;
		rayPickIndex = 0;
		rayFocusIndex = 0;
		activeMode &= ~activeRay;
	}
	
	/// <summary>
	/// Resets the deal cursor to seat 0, pocket 0 so a deal always starts from the first card.
	/// </summary>
	public void EnableCardsDeal()
	{
		activeMode |= activeDeal;
		playerForCardDeal = 0;
		pocketForCardDeal = 0;
	}
	
	public void SetMyCardSprite()
	{
		for( int i = 0; i < cCards.Length; i++ ) 
		{
			if( cCards[i].GetMyCard() )
				cCards[i].SetCardSprite();
		}
	}
	
	/// <summary>
	/// Resets the cursor now and sets the deal bit 0.1 seconds later through Invoke.
	/// </summary>
	public void EnableCardsDealay()
	{
		Invoke("EnableCardsDeal",0.1f);
		playerForCardDeal = 0;
		pocketForCardDeal = 0;
	}
	
	/// <summary>
	/// Pulls the main table forward and sets each local card's layout target to a 5-wide grid
	/// (extended) or back to its original layout (normal). Example: card 12 gets x = 2*100-150 = 50
	/// and y = 2*150-165 = 135.
	/// </summary>
	public void MainPlayerExtendMode( bool onOff )
	{
		if( onOff ) {
			upCardMainTable.gameObject.transform.localPosition = new Vector3(0, 0, -30);
		} else {
			upCardMainTable.gameObject.transform.localPosition = new Vector3(0, 0, 0);
		}
		for(int i=0;i<13;i++) {
			Vector3 orgPos = cCards[i].GetOrgPosition();
			float xx = (i%5)*100 - 150.0f;
			float yy = (i/5)*150 - 165.0f;
			float zz = orgPos.z;
			if( onOff ) {
				cCards[i].AutoSRAndSetPosition(true, xx, yy, zz);
				cCards[i].SetAniMoveEx( 20, orgPos.x, orgPos.y );
				upCardMainTable.depth = 24;
				// On Android and iPhone the four avatar colliders stay off while the hand is
				// extended.
				if( Application.platform == RuntimePlatform.Android
					|| Application.platform == RuntimePlatform.IPhonePlayer ) {
					PlayerAvata0.enabled = false;
					PlayerAvata1.enabled = false;
					PlayerAvata2.enabled = false;
					PlayerAvata3.enabled = false;
				}
			} else {
				cCards[i].AutoSRAndSetPosition(false, 0.0f, 0.0f, 0.0f);
				cCards[i].SetAniMoveEx( 15, xx, yy );
				upCardMainTable.depth = 7;
				if( Application.platform == RuntimePlatform.Android
					|| Application.platform == RuntimePlatform.IPhonePlayer ) {
					PlayerAvata0.enabled = true;
					PlayerAvata1.enabled = true;
					PlayerAvata2.enabled = true;
					PlayerAvata3.enabled = true;
				}
				
			}
		}
		// Switches the rule checker display into the same mode.
		DrarezaGameMain.Instance.RuleCheckerExtendMode( onOff );
	}
	
	public BoxCollider PlayerAvata0;
	public BoxCollider PlayerAvata1;
	public BoxCollider PlayerAvata2;
	public BoxCollider PlayerAvata3;
	
	void OnCardClickDown()
	{
		
	}
}
