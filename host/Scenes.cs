// The host's part of the Unity player: the scene table and the prefab table. Scene and prefab
// files are not shipped, so each scene lists only the objects the code finds by name, the scripts
// on them in the order Unity would wake them, the inspector values those scripts read and the
// tweens that start disabled. Public GameObject and component fields that the scene or prefab
// wires are filled the same way everywhere.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public static class Scenes
{
	const string strUIRoot = "UI Root (2D)";
	const string strPanel = "UI Root (2D)/Panel/";

	// Builds the named scene; false when there is no such scene.
	public static bool build(string strScene)
	{
		switch (strScene) {
		case "TopScene":
			gameScene(typeof(TopSceneController), 2, true, false, false);
			add<AdfurikunUtility>("AdfurikunUtility");
			add<AndroidBackBtn>("AndroidBackBtn");
			UIButtonMessage uibStart = add<UIButtonMessage>(strUIRoot + "/Start");
			uibStart.target = obj(strUIRoot);
			UIButtonMessage uibContinue = add<UIButtonMessage>(strUIRoot + "/Continue");
			uibContinue.target = obj(strUIRoot);
			uibContinue.functionName = "gameSceneMove";
			return true;
		case "Room1":
			gameScene(typeof(Room1), 2, false, false, false);
			add<IntroCutinEventDelegate>(strPanel + "IntroCutIn");
			add<TitleEffectEventDelegate>(strPanel + "TitleEffect");
			// hidden until the intro or a solved puzzle shows them
			hidden("WakeUpCutin", "View1/Tv/Img", "View1/Futa/ImgUnderArrow", "View2/MoveArrow",
					"Zm/ZmManhole/Rimocon", "Zm/ZmBag/Globe", "Zm/ZmTv/ImgDisplay", "Zm/ZmFuta/ImgMicHead");
			return true;
		case "Room2":
			gameScene(typeof(Room2), 2, false, false, false);
			add<TitleEffectEventDelegate>(strPanel + "TitleEffect");
			disabled<TweenPosition>(strPanel + "View2/Door");
			// the light-off shades and the opened door paper start hidden
			hidden("View1/ImgLightOff", "View2/ImgLightOff", "Zm/ZmLightSwitch/ImgLightOff", "Zm/ZmDoorPaper/ImgOpen");
			return true;
		case "Room3":
			gameScene(typeof(Room3), 3, false, false, false);
			add<TitleEffectEventDelegate>(strPanel + "TitleEffect");
			// the colour tweens of the switch board puzzle
			foreach (string path in new[] { "View1/ImgBg", "View1/DoorToilet/ImgBase", "View1/DoorToilet/ImgLock",
					"View2/ImgBg", "View2/DoorExit/Img", "View2/DoorExit/ImgPaper", "View2/ImgShake", "View2/Step/Img",
					"View2/SwitchBoard", "View2/Trunk/Img", "View3/ImgBg", "View3/Door/Img", "Zm/ZmSwitchBoard/ImgBase",
					"Zm/ZmSwitchBoard/Cover/ImgBase", "Zm/ZmDoorExit/ImgBg", "Zm/ZmDoorExit/ImgShake",
					"Zm/ZmDoorExit/Door/ImgBase", "Zm/ZmDoorExit/Door/Paper" }) {
				disabled<TweenColor>(strPanel + path);
			}
			for (int i = 1; i <= 12; i++) {
				if (i <= 4) disabled<TweenColor>(strPanel + "Zm/ZmSwitchBoard/Cover/Display/ImgDisplay" + i);
				disabled<TweenColor>(strPanel + "Zm/ZmSwitchBoard/Switch/Display/ImgDisplay" + i);
			}
			// hidden until the code shows them
			hidden("View1/DoorToilet/Open", "View2/ImgShake", "View2/DoorExit/ImgMic",
					"Zm/ZmTrunk/Jacket", "Zm/ZmDoorToilet/PullBtn", "Zm/ZmSwitchBoard/Cover/BtnOpen", "Zm/ZmSwitchBoard/Switch",
					"Zm/ZmDoorExit/ImgShake", "Zm/ZmDoorExit/Mic", "Zm/ZmDoorExit/Door/Panel");
			// the zoomed exit door takes taps once the quiz is solved
			disabled<BoxCollider>(strPanel + "Zm/ZmDoorExit/Door");
			return true;
		case "Room4":
			gameScene(typeof(Room4), 1, false, false, false);
			add<TitleEffectEventDelegate>(strPanel + "TitleEffect");
			// hidden until the room's script shows them
			hidden("View1/WashBasin/ImgWater", "View1/ItemSetStep", "Zm/ZmWashBasin/Water/Img",
					"Zm/ZmToiletPartitionRoom/ToiletSeat1Open", "Zm/ZmToiletPartitionRoom/ToiletSeat2Open",
					"Zm/ZmToiletPartitionRoom/ToiletKey", "Zm/ZmCeilingPanel/Panel/PanelOpen");
			return true;
		case "Room5":
			gameScene(typeof(Room5), 1, false, false, false);
			add<TitleEffectEventDelegate>(strPanel + "TitleEffect");
			// the tiara fades in from clear; it, the solved picture and the memories start hidden
			disabled<TweenAlpha>(strPanel + "View1/Tiara");
			obj(strPanel + "View1/Tiara").GetComponent<TweenAlpha>().from = 0f;
			hidden("View1/Tiara", "Zm/ZmStand/ImgCorrect", "ImgMemories");
			disabled<TweenPosition>(strPanel + "Zm/ZmStand");
			add<SwingEnd>(strPanel + "Zm/ZmStand");
			// 25 pieces, each placed at its own solved spot on a 5 x 5 grid 0.1 apart
			for (int i = 0; i < 25; i++) {
				GameObject goPiece = obj(strPanel + "Zm/ZmStand/PuzzlePiece/Piece" + (i + 1));
				goPiece.transform.position = new Vector3((i % 5 - 2) * 0.1f, (2 - i / 5) * 0.1f, 0f);
				add<BoxCollider>(goPiece);
				add<UISprite>(goPiece);
				add<PieceControl>(goPiece);
			}
			return true;
		case "EndingPre":
			gameScene(typeof(EndingPre), 1, false, true, false);
			return true;
		case "Ending":
			gameScene(typeof(Ending), 1, false, false, true);
			return true;
		case "RoomBase":
			gameScene(typeof(RoomBase), 2, false, false, false);
			return true;
		case "RoomTest":
			gameScene(typeof(RoomTest), 3, false, false, false);
			return true;
		case "RoomSelectScene":
			add<RoomSelectSceneController>(strUIRoot);
			// the stage list scrolls under the finger
			add<UIDraggablePanel>(strUIRoot + "/ScrolPanel");
			add<BoxCollider>(strUIRoot + "/ScrolPanel");
			return true;
		case "HintScene":
			add<HintSceneController>(strUIRoot);
			return true;
		case "JsonOnLoad":
			add<JsonOnLoad>("JsonOnLoad");
			return true;
		}
		return false;
	}

	// Manager with its managers (PPMng first: GameMng reads it in Awake), the UI root with the
	// scene's script, the sound sources and the black fade-in on the panel.
	static void gameScene(System.Type sceneScript, int iMaxViewNum, bool bTopScene, bool bEndingPreScene, bool bEndingScene)
	{
		add<PPMng>("Manager");
		GameMng gcGameMng = add<GameMng>("Manager");
		gcGameMng.iMaxViewNum = iMaxViewNum;
		gcGameMng.bTopScene = bTopScene;
		gcGameMng.bEndingPreScene = bEndingPreScene;
		gcGameMng.bEndingScene = bEndingScene;
		add<ItemMng>("Manager");
		add<TalkMng>("Manager");
		add<AnimMng>("Manager");
		add<AudioManager>("AudioManager");
		add<UIRoot>(strUIRoot);
		add<NGUIUtilScalableUIRoot>(strUIRoot);
		wire(obj(strUIRoot).AddComponent(sceneScript));
		hidden("NoCollision", "BlackEnd");
		if (!bTopScene) add<BlackEventDelegate>(strPanel + "BlackStart");
		if (!bTopScene && !bEndingScene) hidden("Footer/ImgItemChoiceBg1", "Footer/ImgItemChoiceBg2", "Footer/ImgItemChoiceBg3", "Footer/ImgItemChoiceBg4", "Footer/ImgItemChoiceBg5");
	}

	// Gives a freshly loaded prefab its scripts and tag.
	public static void buildPrefab(string path, GameObject goPrefab)
	{
		string name = goPrefab.name;
		if (path == "Prefabs/Game/Collection") {
			wire(goPrefab.AddComponent<Colecction>());
			// lit by the talk's end once the collection is cleared
			goPrefab.transform.FindChild("CollectionEffect").gameObject.SetActive(false);
		}
		if (path.StartsWith("Prefabs/Game/ItemIcon/")) goPrefab.tag = "ItemIcon";
		if (path.StartsWith("Prefabs/Game/ZmItem/")) goPrefab.tag = "ZmItem";
		if (path == "Prefabs/RoomSelectScene/OpenButton") goPrefab.AddComponent<BtnRoomMoveController>();
		if (path.StartsWith("Prefabs/Game/Ending/")) {
			if (name.StartsWith("ImgText")) goPrefab.AddComponent<EndingTextDelegate>();
			if (name.StartsWith("ImgRank")) goPrefab.AddComponent<EndingRanktDelegate>();
			if (name == "Man") goPrefab.transform.FindChild("ImgMask").gameObject.AddComponent<TweenAlpha>().enabled = false;
			// shown by the ending's script when their turn comes
			if (name == "ImgWhite" || name == "ImgLastEnding" || name == "SoundThemaBgm") goPrefab.SetActive(false);
		}
	}

	// The object at a '/' path, made where it is not there yet.
	public static GameObject obj(string path)
	{
		string[] names = path.Split('/');
		GameObject go = null;
		foreach (GameObject root in Engine.roots) {
			if (root.name == names[0] && root) go = root;
		}
		if (go == null) go = new GameObject(names[0]);
		for (int i = 1; i < names.Length; i++) go = go.transform.FindChild(names[i]).gameObject;
		return go;
	}

	static T add<T>(string path) where T : Component { return add<T>(obj(path)); }

	static T add<T>(GameObject go) where T : Component
	{
		T comp = go.AddComponent<T>();
		if (comp is MonoBehaviour mb && !Engine.isPlaceholderType(typeof(T))) wire(mb);
		return comp;
	}

	static void disabled<T>(string path) where T : Behaviour { add<T>(path).enabled = false; }

	// panel objects the scene holds hidden until the code shows them
	static void hidden(params string[] paths)
	{
		foreach (string path in paths) obj(strPanel + path).SetActive(false);
	}

	// Public GameObject and component fields as the scene wires them: goManager, goUIRoot and
	// goPanel with those objects, any other with a blank child named after the field.
	static void wire(Component script)
	{
		foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public)) {
			bool bWired = typeof(GameObject).IsAssignableFrom(field.FieldType) || typeof(Component).IsAssignableFrom(field.FieldType);
			if (!bWired || field.GetValue(script) != null || field.IsDefined(typeof(HideInInspector), true)) continue;
			GameObject go;
			if (field.Name == "goManager") go = obj("Manager");
			else if (field.Name == "goUIRoot") go = obj(strUIRoot);
			else if (field.Name == "goPanel") go = obj(strUIRoot + "/Panel");
			else go = script.transform.FindChild(childName(field.Name)).gameObject;
			field.SetValue(script, field.FieldType == typeof(GameObject) ? (object)go : go.GetComponent(field.FieldType));
		}
	}

	// goZmBg -> ZmBg: the type prefix of a GameObject field is not part of the object's name.
	static string childName(string strField)
	{
		return strField.Length > 2 && strField.StartsWith("go") && char.IsUpper(strField[2]) ? strField.Substring(2) : strField;
	}
}
