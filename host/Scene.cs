// The start's scene: what Unity's scene file holds, built in code. One object for each script of the
// game scene under an NGUI-like UI root, the public fields the scripts read filled by one generic pass
// (a child object carrying the field's component, arrays at the length the code indexes, prefabs kept
// under an inactive holder), then the few things the pass cannot know; Awake runs when the root is
// switched on, with every field set, as in Unity.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public static class Scene
{
	public const float FrameTime = 1f / 60f;

	public static GameObject Root;		// the UI root: the 960x640 layout, origin at the centre
	public static Camera Camera;		// the UI camera in front of it
	static GameObject prefabs;

	// The scripts of the game scene, by path under the root (each object is named after its script).
	static readonly string[] Scripts = {
		"SceneMain", "AniTickMgr", "AvtDownloader", "SOUND", "MAIN_SOUND", "HDTouchZoom", "DrarezaGameMain",
		"CardMgr", "PlayerInfo0", "PlayerInfo1", "PlayerInfo2", "PlayerInfo3", "TimerMgr0", "Panel_Effect",
		"PCereTest", "RoomInfo", "Panel_Chat", "Panel_Menu", "Panel_Menu/_objBar/ExitBtn",
		"Panel_Menu/_objBar/HelpBtn", "Panel_Menu/_objBar/SoundBtn", "Panel_Menu/_objBar/VibeBtn",
		"Panel_SoundOption", "Panel_MsgBox", "Panel_Help", "PANHelp", "DLGGuide", "Panel_Invite",
		"Panel_Game_UserProfile", "Panel_Game_MsgReply", "WallScreen",
	};

	// Array fields at the length the code indexes.
	static readonly Dictionary<string, int> Lengths = new Dictionary<string, int> {
		{ "DLGGuide.uPage", 3 }, { "DLGGuide.uPageNum", 3 }, { "PANHelp.uPage", 6 }, { "PANHelp.uPageNum", 6 },
		{ "PANHelp.ulPG5_5AB", 10 }, { "PANHelp.ulPG6_4AB", 10 }, { "Panel_Help.ulKindA", 11 },
		{ "PCereTest.upPlayers", 4 }, { "Panel_Effect.upPlayerPos", 4 }, { "RoomInfo.mOp", 4 },
		{ "Panel_Chat.btEmo", 20 }, { "Panel_Chat.panEmo", 4 },
	};

	// What an object of that name (field, script or prefab) or carrying that component also holds.
	static readonly Dictionary<string, Type[]> Extra = new Dictionary<string, Type[]> {
		{ "mSprTurnLevel", new[] { typeof(Animation) } }, { "mSetOK", new[] { typeof(Animation) } },
		{ "usSetOk", new[] { typeof(Animation) } }, { "mAuto", new[] { typeof(Animation) } },
		{ "objGrid", new[] { typeof(UIGrid) } }, { "Panel_MsgBox", new[] { typeof(UIPanel) } },
		{ "Panel_Invite", new[] { typeof(UIPanel) } }, { "WallScreen", new[] { typeof(BoxCollider) } },
		{ "UIButton", new[] { typeof(BoxCollider) } },
		{ "pfCard", new[] { typeof(UISprite), typeof(BoxCollider), typeof(WidgetCollider), typeof(cCard) } },
		{ "pfNum", new[] { typeof(UISprite), typeof(GameCellNum) } },
		{ "pfStar", new[] { typeof(UISprite), typeof(CellStar) } },
		{ "pfIvUser", new[] { typeof(IvIserItem) } },
		{ "pfWin", new[] { typeof(ParticleEmitter), typeof(PCle_Win) } },
		{ "pfMaubinh", new[] { typeof(UISprite), typeof(Animation), typeof(Auto) } },
	};

	// Children a component finds by name or reads as its label.
	static readonly Dictionary<string, string> Named = new Dictionary<string, string> {
		{ "UIButton", "Label" }, { "UIInput", "Label" }, { "PanCEmo", "EmoGnd EmoFace" },
	};
	static readonly Dictionary<string, string> Rename = new Dictionary<string, string> {
		{ "gndBtn", "Background" }, { "emoSprite", "emo" },		// LBtEmo finds them by these names
	};

	// The buttons: the object clicked and the message it sends; the target is the nearest object up
	// the tree (else any script object) with that method. Missing buttons are added.
	static readonly string[] Buttons = {
		"DrarezaGameMain/mBtnSetOK OnClickSetOK", "Panel_Menu/_sprMainBtn OnMainMenuClick",
		"Panel_Menu/_boxCollider OnNull", "Panel_Menu/_objBar/ExitBtn OnExitClick",
		"Panel_Menu/_objBar/HelpBtn OnHelpClick", "Panel_Menu/_objBar/SoundBtn OnSoundClick",
		"Panel_Menu/_objBar/VibeBtn OnVibeClick", "Panel_MsgBox/mOK OnMsgBoxOK",
		"Panel_Game_MsgReply/ubSend OnSend", "Panel_Game_MsgReply/ubCancel OnCancel",
		"Panel_Game_UserProfile/ubLike OnLike", "Panel_Game_UserProfile/ubAddFriend OnAddFriend",
		"Panel_Game_UserProfile/ubMessage OnMessage", "Panel_Game_UserProfile/ubClose OnClose",
		"Panel_Help/ucShowFlag OnShowCheck", "Panel_Help/ubClose OnCheckClose",
		"Panel_SoundOption/ussSound OnSound", "Panel_SoundOption/ubVibration OnVibration",
		"Panel_SoundOption/ussGround OnNull", "RoomInfo/ubHelp OnBtnHelp", "RoomInfo/ubSound OnBtnSound",
		"DLGGuide/ubClose OnClose", "DLGGuide/ubNext OnNext", "DLGGuide/ubPrev OnPrev",
		"PANHelp/ubClose OnCLOSE", "PANHelp/ubNext OnNext", "PANHelp/ubPrev OnPrev",
	};

	// Objects that sit inside another object of their script: the parent, then the prefixes of the
	// names moved into it.
	static readonly string[] Inside = {
		"DrarezaGameMain/mRuleCheck m_RuleSet", "DrarezaGameMain/panSetOKBtn mBtnSetOK",
		"Panel_Help/upMain uc ub upB ul", "Panel_Help/upMain/upBox upBoxGnd upBoxTitle upBoxSym",
		"PANHelp/uPage0 ulPG1 us", "PANHelp/uPage1 ulPG2", "PANHelp/uPage2 ulPG3", "PANHelp/uPage3 ulPG4",
		"PANHelp/uPage4 ulPG5", "PANHelp/uPage5 ulPG6", "PlayerInfo1/mInvite ulBtnInvite",
		"PlayerInfo2/mInvite ulBtnInvite", "PlayerInfo3/mInvite ulBtnInvite",
	};

	// Places the scripts start from: the menu bar closed (off to the right), the help demo's cards.
	static readonly string[] Places = {
		"Panel_Menu/_objBar 300 0", "PANHelp/uPage0/usMove1_B 100 0", "PANHelp/uPage0/usMove2_A 0 -100",
		"PANHelp/uPage0/usMove2_B 100 -100",
	};

	// NGUI sizes a widget's box collider to the widget; the card's size changes with its sprite.
	public class WidgetCollider : MonoBehaviour
	{
		void LateUpdate()
		{
			UIWidget w = GetComponent<UIWidget>();
			BoxCollider box = GetComponent<BoxCollider>();
			box.size = new Vector3(w.width, w.height, box.size.z);
		}
	}

	// A fresh engine with the scene built and awake; the first frame runs Start.
	public static void Build(RuntimePlatform platform = RuntimePlatform.WindowsPlayer, int width = 960, int height = 640)
	{
		Engine.Reset();
		Screen.width = width;
		Screen.height = height;
		Application.platform = platform;
		Application.loadedLevelName = gPTBuffer.GameSceneName;
		GTEXT.Reset();
		LTEXTUI.Reset();
		LTEXTMSG.Reset();

		Root = new GameObject("UI Root");
		Root.SetActive(false);
		Root.transform.localScale = Vector3.one * (2f / 640f);
		GameObject cam = new GameObject("Camera");
		cam.transform.position = new Vector3(0f, 0f, -1f);
		cam.AddComponent<UICamera>();
		Camera = cam.GetComponent<Camera>();
		Camera.orthographicSize = 1f;
		prefabs = new GameObject("Prefabs");
		prefabs.SetActive(false);

		foreach (string path in Scripts)
			MakeAt(path, typeof(SceneMain).Assembly.GetType(path.Substring(path.LastIndexOf('/') + 1)));
		foreach (string line in Buttons)
		{
			string[] part = line.Split(' ');
			Transform t = Root.transform.FindChild(part[0]) ?? ((Component)MakeAt(part[0], typeof(UIButton))).transform;
			Message(t.gameObject, part[1]);
		}
		foreach (LBtEmo emo in Root.transform.FindChild("Panel_Chat").GetComponent<Panel_Chat>().btEmo)
			Message(emo.gameObject, "OnEmoticon");
		Message(Prefab("pfIvUser"), "OnInviteUser");
		// the reply box's input tells it each change of its text (Send is on only with text)
		UIInput reply = Root.transform.FindChild("Panel_Game_MsgReply/uiMessage").GetComponent<UIInput>();
		reply.target = reply.transform.parent.gameObject;
		reply.functionName = "OnSubmit";
		// the help's hand-kind titles open their boxes; the page numbers are page buttons
		for (int i = 0; i < 11; i++)
			Message(Root.transform.FindChild("Panel_Help/ulKindA" + i).gameObject, "OnA_" + i);
		for (int i = 0; i < 3; i++)
			Message(Root.transform.FindChild("DLGGuide/uPageNum" + i).gameObject, "OnPage" + (i + 1));
		for (int i = 0; i < 6; i++)
			Message(Root.transform.FindChild("PANHelp/uPageNum" + i).gameObject, "OnPage" + (i + 1));
		foreach (string line in Inside)
		{
			string[] part = line.Split(' ');
			Transform into = Root.transform.FindChild(part[0]);
			foreach (Transform child in into.parent)
			{
				for (int i = 1; i < part.Length; i++)
				{
					if (child != into && child.name.StartsWith(part[i]))
					{
						SetParent(child, into);
						break;
					}
				}
			}
		}
		foreach (string line in Places)
		{
			string[] part = line.Split(' ');
			Root.transform.FindChild(part[0]).localPosition = new Vector3(int.Parse(part[1]), int.Parse(part[2]), 0f);
		}
		Root.SetActive(true);
	}

	static GameObject Child(Transform parent, string name)
	{
		GameObject go = new GameObject(name);
		SetParent(go.transform, parent);
		return go;
	}

	static void SetParent(Transform t, Transform parent)
	{
		t.parent = parent;
		t.localPosition = Vector3.zero;
		t.localRotation = Quaternion.identity;
		t.localScale = Vector3.one;
	}

	static object MakeAt(string path, Type type)
	{
		int slash = path.LastIndexOf('/');
		return Make(slash < 0 ? Root.transform : Root.transform.FindChild(path.Substring(0, slash)), path.Substring(slash + 1), type);
	}

	// An object of that name carrying the type (with what goes with it), its fields filled.
	static object Make(Transform parent, string name, Type type)
	{
		GameObject go = Child(parent, name);
		if (type == typeof(GameObject))
			type = null;
		foreach (string key in new[] { name, type == null || type.Name == name ? "" : type.Name })
		{
			Type[] extra;
			if (Extra.TryGetValue(key, out extra))
			{
				foreach (Type t in extra)
					go.AddComponent(t);
			}
			string named;
			if (Named.TryGetValue(key, out named))
			{
				foreach (string n in named.Split(' '))
					Child(go.transform, n).AddComponent(type == typeof(PanCEmo) ? typeof(UISprite) : typeof(UILabel));
			}
		}
		if (type == null)
			return go;
		Component c = go.AddComponent(type);
		if (c is UIInput)
			((UIInput)c).label = go.transform.FindChild("Label").GetComponent<UILabel>();
		Fill(c);
		return c;
	}

	// The generic pass over a game script's public fields still empty.
	static void Fill(Component script)
	{
		Type type = script.GetType();
		if (type.Assembly != typeof(SceneMain).Assembly)
			return;
		foreach (FieldInfo f in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			Type e = f.FieldType.IsArray ? f.FieldType.GetElementType() : f.FieldType;
			if (f.GetValue(script) != null || (e != typeof(GameObject) && !typeof(Component).IsAssignableFrom(e)))
				continue;
			if (f.FieldType.IsArray)
			{
				Array a = Array.CreateInstance(e, Lengths[type.Name + "." + f.Name]);
				for (int i = 0; i < a.Length; i++)
					a.SetValue(Make(script.transform, f.Name + i, e), i);
				f.SetValue(script, a);
			}
			else if (f.Name.StartsWith("pf"))
				f.SetValue(script, Prefab(f.Name));
			else
				f.SetValue(script, Make(script.transform, Rename.GetValueOrDefault(f.Name, f.Name), e));
		}
	}

	// One prefab of each name, under the inactive holder (no Awake; Instantiate copies it).
	static GameObject Prefab(string name)
	{
		Transform t = prefabs.transform.FindChild(name);
		if (t != null)
			return t.gameObject;
		GameObject go = (GameObject)Make(prefabs.transform, name, typeof(GameObject));
		if (!Extra.ContainsKey(name))
			go.AddComponent<CFX_AutoDestructShuriken>();		// the other effects end by themselves
		foreach (Component c in go.GetComponents<MonoBehaviour>())
			Fill(c);
		return go;
	}

	// A click on the object sends the function to the script that has it.
	static void Message(GameObject go, string function)
	{
		if (go.GetComponent<Collider>() == null)
			go.AddComponent<BoxCollider>();
		UIButtonMessage m = go.AddComponent<UIButtonMessage>();
		m.functionName = function;
		for (Transform t = go.transform; t != null && m.target == null; t = t.parent)
			m.target = Receiver(t, function);
		foreach (Transform t in Root.transform)
		{
			if (m.target == null)
				m.target = Receiver(t, function);
		}
	}

	static GameObject Receiver(Transform t, string function)
	{
		foreach (MonoBehaviour b in t.gameObject.GetComponents<MonoBehaviour>())
		{
			if (b.GetType().GetMethod(function, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic) != null)
				return t.gameObject;
		}
		return null;
	}

	//----- running

	public static void Frame()
	{
		Engine.Frame(FrameTime);
	}

	// Frames for that many seconds, or until the game asks to quit.
	public static void Run(float seconds)
	{
		for (int i = 0; i < (int)Math.Round(seconds / FrameTime) && !Application.isQuitRequested; i++)
			Frame();
	}

	// Where a point of the world is on the screen (pixels from the bottom left).
	public static Vector3 ScreenPoint(Vector3 world)
	{
		float unit = Camera.orthographicSize * 2f / Screen.height;
		Vector3 d = world - Camera.transform.position;
		return new Vector3(d.x / unit + Screen.width * 0.5f, d.y / unit + Screen.height * 0.5f, 0f);
	}

	// The mouse pressed at a place and released at another, a frame each; a drag holds it there for a
	// few frames first.
	public static void Click(Vector3 screen)
	{
		Drag(screen, screen, 0);
	}

	public static void Drag(Vector3 from, Vector3 to, int holdFrames = 3)
	{
		Input.SetMouse(from, true);
		Frame();
		for (int i = 0; i < holdFrames; i++)
		{
			Input.SetMouse(to, true);
			Frame();
		}
		Input.SetMouse(to, false);
		Frame();
	}

	// A tap on a button: what UICamera sends to the object under the pointer, if its collider is on.
	public static void Click(GameObject button)
	{
		if (!button.activeInHierarchy || !button.GetComponent<Collider>().enabled)
			return;
		button.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
		button.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
		button.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
		Frame();
	}

	// What is shown: each active, enabled label's text and sprite's name, with its object path.
	public static List<string> Shown()
	{
		List<string> shown = new List<string>();
		Walk(Root.transform, Root.name, shown);
		return shown;
	}

	static void Walk(Transform t, string path, List<string> shown)
	{
		if (!t.gameObject.activeInHierarchy)
			return;
		foreach (UILabel l in t.gameObject.GetComponents<UILabel>())
		{
			if (l.enabled && l.text.Length > 0)
				shown.Add(path + " \"" + l.text + "\"");
		}
		foreach (UISprite s in t.gameObject.GetComponents<UISprite>())
		{
			if (s.enabled && s.spriteName.Length > 0)
				shown.Add(path + " [" + s.spriteName + "]");
		}
		foreach (Transform child in t)
			Walk(child, path + "/" + child.name, shown);
	}
}
