// The game's first scene. It builds the persistent root (BeltenixGame with the transition canvas, touch input, the ad
// callback and the cheats), registers the gameplay scene and loads it by name (so it can be reloaded), and steps one
// frame, after which every Awake and Start has run. SaveSystem is created on first use (the hero's profile). Scene
// scripts #load this file and go on from here.
GameObject Ui(string name, Transform parent, params System.Type[] types)
{
	var go = new GameObject(name, types);
	if (parent != null) go.transform.SetParent(parent, false);
	return go;
}

var root = new GameObject("BeltenixGame");
var transitionCanvas = Ui("Transitions", root.transform, typeof(RectTransform), typeof(Canvas));
transitionCanvas.GetComponent<RectTransform>().rect = new Rect(0, 0, 1280, 720);
var transitions = transitionCanvas.AddComponent<Transitions>();
transitions.Fade = Ui("Fade", transitionCanvas.transform, typeof(Image)).GetComponent<Image>();
transitions.Fade.color = Color.clear;
transitions.BarTop = Ui("BarTop", transitionCanvas.transform, typeof(RectTransform)).GetComponent<RectTransform>();
transitions.BarTop.localPosition = new Vector3(640, 720, 0);
transitions.BarBottom = Ui("BarBottom", transitionCanvas.transform, typeof(RectTransform)).GetComponent<RectTransform>();
root.AddComponent<BeltenixGame>();
root.AddComponent<TouchController>();
root.AddComponent<Cheats>();
Ui("FreeWheel", root.transform).AddComponent<FreeWheelAdCallback>();

SceneManager.RegisterScene("Gameplay", () =>
{
	var camera = new GameObject("Main Camera", typeof(Camera), typeof(CameraPostProcess));
	camera.tag = "MainCamera";
	camera.transform.position = new Vector3(0, 0, -10);
	camera.GetComponent<CameraPostProcess>().enabled = false;

	var hero = new GameObject("Hero", typeof(Collider2D), typeof(Rigidbody2D), typeof(HeroMoveGestureHandler));
	hero.tag = "Player";

	var hud = Ui("Hud", null, typeof(RectTransform), typeof(Canvas)).AddComponent<HudController>();
	hud.NewItemPanel = Ui("NewItemPanel", hud.transform, typeof(RectTransform)).AddComponent<NewItemPanel>();
	hud.NewItemPanel.Icon = Ui("Icon", hud.NewItemPanel.transform, typeof(Image)).GetComponent<Image>();
	hud.NewItemPanel.Label = Ui("Label", hud.NewItemPanel.transform, typeof(Text)).GetComponent<Text>();
	hud.PauseButton = Ui("PauseButton", hud.transform, typeof(Button)).AddComponent<PauseButton>();
	hud.PauseButton.Notification = Ui("Notification", hud.PauseButton.transform, typeof(Image));
	hud.Dialogue = Ui("Dialogue", hud.transform, typeof(RectTransform)).AddComponent<DialogueBox>();
	hud.Dialogue.Portrait = Ui("Portrait", hud.Dialogue.transform, typeof(Image)).GetComponent<Image>();
	hud.Dialogue.NameLabel = Ui("Name", hud.Dialogue.transform, typeof(Text)).GetComponent<Text>();
	hud.Dialogue.TextLabel = Ui("Text", hud.Dialogue.transform, typeof(Text)).GetComponent<Text>();
	hud.TitleBar = Ui("TitleBar", hud.transform, typeof(RectTransform)).AddComponent<TitleBar>();
	hud.TitleBar.Label = Ui("Label", hud.TitleBar.transform, typeof(Text)).GetComponent<Text>();
	hud.GoArrow = Ui("GoArrow", hud.transform, typeof(Image)).AddComponent<GoArrow>();
	hud.SkipButton = Ui("SkipButton", hud.transform, typeof(Button));
	foreach (var go in new[] { hud.NewItemPanel.gameObject, hud.PauseButton.Notification, hud.Dialogue.gameObject, hud.TitleBar.gameObject, hud.GoArrow.gameObject, hud.SkipButton }) go.SetActive(false);

	var world = new GameObject("World", typeof(QuestController), typeof(Navigator));
	PoolManager.Pools.Create("Enemies");

	var gameplay = new GameObject("Gameplay").AddComponent<Gameplay>();
	gameplay.GameMode = GameMode.HorizontalShooter;
	gameplay.Hero = hero.AddComponent<Hero>();
	gameplay.CameraController = camera.AddComponent<CameraController>();
	gameplay.Hud = hud;
	gameplay.Quests = world.GetComponent<QuestController>();
	gameplay.Navigator = world.GetComponent<Navigator>();
});
SceneManager.LoadSceneAsync("Gameplay");
Engine.Step();
