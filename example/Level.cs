using UnityEngine;

/// <summary>
/// The host's part: builds the objects a level's scene file would hold, from the game's own scripts,
/// and runs its frames. Inspector values are set here before the first frame, as a scene sets them.
/// </summary>
public class Level {
	public worldManager manager;
	public PlayerController player;
	public Collider playerCollider;
	public groundTrigger ground;
	public Collider floor;
	public gate Gate;
	public Cam cam;
	public musicController music;
	public pointSystem points;

	public static GameObject Make(string name, Transform parent, Vector3 localPosition) {
		GameObject go = new GameObject(name);
		go.transform.parent = parent;
		go.transform.localPosition = localPosition;
		return go;
	}

	public static void Run(float seconds) {
		for (int i = 0; i < Mathf.RoundToInt(seconds * 60); i++) Engine.Frame(1f / 60);
	}

	public void Touch(Component part, string message) {
		part.gameObject.SendMessage(message, playerCollider);
	}

	public static Level Load(int number) {
		Application.LoadLevel(number);
		Level level = new Level();

		GameObject world = Make("World", null, Vector3.zero);
		level.manager = world.AddComponent<worldManager>();
		level.manager.levelIsTutorial = number > 90;
		world.AddComponent<GameManager>();
		level.points = world.AddComponent<pointSystem>();
		level.manager.CParent = Make("Coins", null, Vector3.zero).transform;
		for (int i = 0; i < 3; i++) {
			GameObject coin = Make("Coin", level.manager.CParent, new Vector3(2 + i, 1, 0));
			coin.AddComponent<SphereCollider>().isTrigger = true;
			coin.AddComponent<coin>();
		}

		GameObject background = Make("env_bgs", null, new Vector3(0, 0, 20));
		Make("bg", background.transform, Vector3.zero).AddComponent<MeshRenderer>().gameObject.AddComponent<renderQueuer>();

		GameObject camera = Make("Main Camera", null, new Vector3(0, 0, -10));
		level.cam = camera.AddComponent<Cam>();
		camera.AddComponent<Vignetting>();
		Make("HUD", null, Vector3.zero).AddComponent<HUD>();

		GameObject music = Make("backgroundMusic", null, Vector3.zero);
		music.AddComponent<AudioSource>();
		level.music = music.AddComponent<musicController>();
		level.music.clips.background = Clip("background", 60);
		level.music.clips.win = Clip("win", 3);
		level.music.clips.lose = Clip("lose", 2);
		level.music.clips.piece = Clip("piece", 1);

		GameObject player = Make("Player", null, Vector3.zero);
		player.tag = "Player";
		player.AddComponent<Rigidbody>();
		level.playerCollider = player.AddComponent<BoxCollider>();
		player.AddComponent<animationManager>();
		level.player = player.AddComponent<PlayerController>();
		GameObject feet = Make("groundTrigger", player.transform, new Vector3(0, -0.5f, 0));
		feet.AddComponent<BoxCollider>().isTrigger = true;
		level.ground = feet.AddComponent<groundTrigger>();
		Transform bone = player.transform;
		foreach (string name in new string[] {"movementOffset", "rotationOffset", "shiftposes", "BodyCtrl", "HipCtrl", "Spine 1", "Spine 2", "Neck", "Head", "Hair"}) {
			bone = Make(name, bone, new Vector3(0, 0.1f, 0)).transform;
		}

		GameObject floor = Make("floor", null, new Vector3(0, -1, 0));
		floor.tag = "plat";
		level.floor = floor.AddComponent<BoxCollider>();

		GameObject exit = Make("Gate", null, new Vector3(20, 0, 0));
		exit.AddComponent<BoxCollider>().isTrigger = true;
		level.Gate = exit.AddComponent<gate>();
		level.Gate.normalGate = true;

		GameObject pointText = Make("PointText", null, Vector3.zero);
		pointText.AddComponent<TextMesh>();
		pointText.AddComponent<pointText>();
		Resources.Add("PointText", pointText);
		return level;
	}

	static AudioClip Clip(string name, float length) {
		AudioClip clip = new AudioClip();
		clip.name = name;
		clip.length = length;
		return clip;
	}

	public Pusher AddPusher(int direction, Vector3 position) {
		GameObject pump = Make("Pump", null, position);
		Make("PumpSpin2", pump.transform, Vector3.zero).AddComponent<MeshRenderer>();
		GameObject trigger = Make("PumpTrigger", pump.transform, Vector3.zero);
		trigger.AddComponent<BoxCollider>().isTrigger = true;
		Pusher pusher = trigger.AddComponent<Pusher>();
		pusher.direction = direction;
		pusher.bubbles = trigger.AddComponent<ParticleEmitter>();
		return pusher;
	}

	public Teleporter AddTeleporter(Vector3 pad1, int direction1, Vector3 pad2, int direction2) {
		GameObject pair = Make("TeleporterPair", null, Vector3.zero);
		Teleporter teleporter = pair.AddComponent<Teleporter>();
		teleporter.teleporter1 = Make("Pad1", pair.transform, pad1).AddComponent<isCollidingTrigger>();
		teleporter.teleporter2 = Make("Pad2", pair.transform, pad2).AddComponent<isCollidingTrigger>();
		teleporter.teleporter1Direction = direction1;
		teleporter.teleporter2Direction = direction2;
		GameObject model = Make("Teleporter", pair.transform, pad1);
		teleporter.teleAnim = model.AddComponent<Animation>();
		Make("Teleporter", model.transform, Vector3.zero).AddComponent<MeshRenderer>();
		return teleporter;
	}

	public Killer AddKiller(Vector3 position) {
		GameObject root = Make("KillerRoot", null, position);
		root.AddComponent<SphereCollider>().isTrigger = true;
		root.AddComponent<AudioSource>();
		Killer killer = root.AddComponent<Killer>();
		GameObject model = Make("Killer", root.transform, Vector3.zero);
		model.AddComponent<SkinnedMeshRenderer>();
		killer.anim = model.AddComponent<Animation>();
		killer.trig = Make("KillerTrigger", root.transform, Vector3.zero).AddComponent<isCollidingTrigger>();
		killer.sf_killer = Clip("killer", 1);
		return killer;
	}

	public Fader AddFader(Vector3 position, float dividePoint) {
		GameObject block = Make("FaderBlock", null, position);
		climbTrigger corner = AddClimb(block.transform, "TopLeftCT", PlayerController.gravityDirections.South, PlayerController.gravityDirections.East);
		GameObject hazard = Make("Fader", block.transform, Vector3.zero);
		hazard.AddComponent<MeshRenderer>();
		hazard.AddComponent<BoxCollider>();
		Fader fader = hazard.AddComponent<Fader>();
		fader.dividePoint = dividePoint;
		fader.attatchedNodes = new climbTrigger[] {corner};
		fader.bolt1 = Make("Bolt1", block.transform, Vector3.zero).AddComponent<ParticleRenderer>();
		fader.bolt2 = Make("Bolt2", block.transform, Vector3.zero).AddComponent<ParticleRenderer>();
		fader.clip = Clip("hum", 1);
		return fader;
	}

	public Negater AddNegater(Vector3 position) {
		GameObject root = Make("NegaterRoot", null, position);
		GameObject model = Make("NegaterModel", root.transform, Vector3.zero);
		GameObject mainSwitch = Make("MainSwitch", model.transform, Vector3.zero);
		mainSwitch.tag = "negater";
		GameObject trigger = Make("Negater", mainSwitch.transform, Vector3.zero);
		trigger.AddComponent<BoxCollider>().isTrigger = true;
		Negater negater = trigger.AddComponent<Negater>();
		negater.trig = negater;
		negater.cord = Make("Cord", model.transform, Vector3.zero).AddComponent<Animation>();
		negater.lights = Make("Lights", model.transform, Vector3.zero).AddComponent<Animation>();
		negater.spins = new Animation[] {Make("Spin", model.transform, Vector3.zero).AddComponent<Animation>()};
		return negater;
	}

	public static climbTrigger AddClimb(Transform parent, string name, PlayerController.gravityDirections from, PlayerController.gravityDirections to) {
		GameObject corner = Make(name, parent, Vector3.zero);
		climbTrigger climb = corner.AddComponent<climbTrigger>();
		climb.node1 = Node(corner, "Node1", from, new Vector3(0, 1, 0));
		climb.node2 = Node(corner, "Node2", to, new Vector3(1, 0, 0));
		return climb;
	}

	static climbNode Node(GameObject corner, string name, PlayerController.gravityDirections orientation, Vector3 localPosition) {
		GameObject node = Make(name, corner.transform, localPosition);
		node.AddComponent<BoxCollider>().isTrigger = true;
		climbNode climb = node.AddComponent<climbNode>();
		climb.orientation = orientation;
		return climb;
	}
}
