using UnityEngine;

/// <summary>
/// The table's emoticon panel: its buttons (LBtEmo) send their click here; the emoticon goes to
/// the server (S_EMOTICONSEND) and shows in the local player's balloon.
/// </summary>
public class Panel_Chat : MonoBehaviour
{
	public static Panel_Chat Instance;

	public LBtEmo[]		btEmo;		// the emoticon buttons: emoticons 1, 2, ...
	public PanCEmo[]	panEmo;		// the balloons by seat, 0 the local player

	void Awake()
	{
		Instance = this;
	}

	void Start()
	{
		for (int i = 0; i < btEmo.Length; i++)
			btEmo[i].SetID(i + 1);
	}

	// an emoticon button was clicked
	void OnEmoticon(GameObject button)
	{
		int id = button.GetComponent<LBtEmo>().GetID();

		S_EMOTICONSEND pk = new S_EMOTICONSEND();
		pk.szID = gPTBuffer.stMyInfo.szId;
		pk.nEINDEX = id;
		pk.send();

		panEmo[0].EnableMessage(true, id);
	}
}
