/*
 * Runs the pet-care scene. loadData restores the timers, growth level and part sprites from the
 * shared profile. Start then builds the four segment rings and wires the care buttons. OnUpdate
 * advances the timers each tick, at slower rates while the pet sleeps, and a countdown raises
 * dragonLevel up to 4 through updateLevel. updateNeeds turns the timers into percentages, picks
 * the need bubble, redraws the rings and calls Complete on a loss; OnUpdate runs it every 3
 * seconds and the buttons run it at once. saveData writes the same fields back to the profile.
 */
using UnityEngine;
using System.Xml.Serialization; 
/// <summary>
/// Pet-care scene: four need timers grow each tick, are shown on rings of 50 segments, and any
/// timer reaching its maximum ends the game as a loss.
/// </summary>
public class Game : MScene {

	public GameObject sleepPart;
	public GameObject eatPart;
	public GameObject playPart;
	public GameObject pillsPart;

	public GameObject sleepCircle;
	public GameObject eatCircle; 
	public GameObject playCircle; 
	public GameObject pillsCircle; 

	private string[] needs = {"eat","sleep","pills","play"};
	/// <summary>
	/// Need timers are in seconds, since OnUpdate adds Time.deltaTime to them; each is compared
	/// with its matching Max below, so hunger fills in 180 s and pills in 1800 s.
	/// </summary>
	private float sleepTime = 0;
	private float eatTime = 0;
	private float playTime = 0;
	private float pillsTime = 0;
	private float sleepTimeMax = 720;
	private float eatTimeMax = 180;
	private float playTimeMax = 360;
	private float pillsTimeMax = 1800;
	/// <summary>
	/// Seconds left until OnUpdate's next periodic updateNeeds; it is reset to 3 each time it runs
	/// out.
	/// </summary>
	private float timeToUpdate = 3;
	/// <summary>
	/// While true, OnUpdate drains sleepTime instead of filling it, and updateSleeping shows the
	/// sleeping head.
	/// </summary>
	private bool isSleeping = false;
	/// <summary>
	/// These names serve twice: as profile properties read by reflection and as scene objects whose
	/// sprites are swapped. Legs and hands map to two objects each.
	/// </summary>
	private string[] bodiesToChange = { "head", "hands", "legs", "bodies", "tail" };

	public GameObject pause;
	public GameObject finish;
	/// <summary>
	/// Growth stage, used in the art folder path; growth stops once it reaches 4.
	/// </summary>
	public int dragonLevel;
	/// <summary>
	/// Seconds until updateLevel; counted down only while dragonLevel is below 4.
	/// </summary>
	public float timeToNextLevel;
	/// <summary>
	/// Set by updateNeeds as each timer's share of its max times 100; any value of 100 or more
	/// means a loss.
	/// </summary>
	public float sleepPercent;
	public float eatPercent;
	public float playPercent;
	public float pillsPercent;
	protected override void InitGui(){
		base.InitGui();
	}
	void Start () {
		// loadData must run first: it restores the timers the rings and bubble are drawn from, and
		// it sets dragonLevel, which updateSleeping needs for its sprite path.
		loadData();
		
		// Segments are numbered 0..49 at 7.2 degrees apart, so 50 of them make the whole ring.
		for(int i = 0 ; i < 50;i++){
			GameObject PartGO = (GameObject) Instantiate(playPart, playCircle.transform.position ,new Quaternion(0,0,0,0));
			PartGO.transform.parent = playCircle.transform;
			PartGO.transform.localScale = new Vector2(1.02f,1.02f);
			PartGO.transform.eulerAngles = new Vector3(0,0,i*7.2f);
			PartGO.renderer.enabled = false;
			PartGO.name = "playPart"+i;
		}
		for(int i = 0 ; i < 50;i++){
			GameObject PartGO = (GameObject) Instantiate(eatPart, eatCircle.transform.position ,new Quaternion(0,0,0,0));
			PartGO.transform.parent = eatCircle.transform;
			PartGO.transform.localScale = new Vector2(1.02f,1.02f);
			PartGO.transform.eulerAngles = new Vector3(0,0,i*7.2f);
			PartGO.renderer.enabled = false;
			PartGO.name = "eatPart"+i;

		}
		for(int i = 0 ; i < 50;i++){
			GameObject PartGO = (GameObject) Instantiate(sleepPart, sleepCircle.transform.position ,new Quaternion(0,0,0,0));
			PartGO.transform.parent = sleepCircle.transform;
			PartGO.transform.localScale = new Vector2(1.02f,1.02f);
			PartGO.transform.eulerAngles = new Vector3(0,0,i*7.2f);
			PartGO.renderer.enabled = false;
			PartGO.name = "sleepPart"+i;
			
		}
		for(int i = 0 ; i < 50;i++){
			GameObject PartGO = (GameObject) Instantiate(pillsPart, pillsCircle.transform.position ,new Quaternion(0,0,0,0));
			PartGO.transform.parent = pillsCircle.transform;
			PartGO.transform.localScale = new Vector2(1.02f,1.02f);
			PartGO.transform.eulerAngles = new Vector3(0,0,i*7.2f);
			PartGO.renderer.enabled = false;
			PartGO.name = "pillsPart"+i;
			
		}
		// The rings exist now, so updateNeeds can find each segment by name.
		updateNeeds();
		updateSleeping();
		// With all timers at zero nothing is needed yet, so the bubble and its icons are hidden;
		// the catch lets missing icon children pass without stopping Start.
		if(eatTime==0 && sleepTime == 0 && playTime == 0 && pillsTime == 0) {
			GameObject.Find("cloud").renderer.enabled = false;
			try{
				GameObject.Find("cloud/sleep").renderer.enabled = false;
				GameObject.Find("cloud/play").renderer.enabled = false;
				GameObject.Find("cloud/pills").renderer.enabled = false;
				GameObject.Find("cloud/eat").renderer.enabled = false;
			}catch(System.NullReferenceException){}
		}
		// Starts unpaused, clearing any pause flag left on the shared application.
		HidePause();
		getButton ("PauseBtn").onClick = delegate(MButton a) {
			ShowPause();
		};
		getButton ("eatBtn").onClick = delegate(MButton a) {
			// Feeding removes two hours (7200 s), far above the 180 s max, so the clamp brings it
			// to zero: e.g. 150 − 7200 becomes 0. It also wakes the pet.
			eatTime -= 2*3600;
			if(eatTime < 0) eatTime =0;
			isSleeping = false;
			updateSleeping();
			updateNeeds();
		};
		getButton ("sleepBtn").onClick = delegate(MButton a) {
			// Only starts sleep; sleepTime then drains in OnUpdate until it reaches zero, which
			// wakes the pet.
			isSleeping = true;
			updateSleeping();	
			updateNeeds();
		};
		getButton ("playBtn").onClick = delegate(MButton a) {
			playTime -= 2*3600;
			if(playTime < 0) playTime =0;	
			isSleeping = false;
			updateSleeping();
			updateNeeds();
		};
		getButton ("pillsBtn").onClick = delegate(MButton a) {
			// Pills reset their timer outright rather than subtracting from it.
			pillsTime = 0;	
			isSleeping = false;	
			updateSleeping();	
			updateNeeds();
		};
	}
	public void ShowPause(){
		Debug.Log("2");
		// Disabling the button collider stops a second tap while the pause panel is up; HidePause
		// turns it back on.
		getButton("PauseBtn").collider2D.enabled = false;
		MApplication.instance.pause = true;
		pause.active = true;
	}
	public void HidePause(){
		getButton("PauseBtn").collider2D.enabled = true;
		MApplication.instance.pause = false;
		pause.active = false;
	}
	public void RetryClick(){
		Application.LoadLevel("Game");
	}
	public void MenuClick(){
		Application.LoadLevel("Menu");
	}
	public void NextClick(){
		Application.LoadLevel("Menu");
	}
	void ShowFinish(string text){
		// Blocks the pause button so the pause panel can't open over the result.
		getButton("PauseBtn").collider2D.enabled = false;
		finish.active = true;
	}
	public void Complete(bool complete, int stars){
		// Clearing hasDragon makes Menu's Play button go to CreateDragon next time, after a win or
		// a loss.
		MApplication.instance.profile.hasDragon = 0;
		ShowFinish (Localization.getText(complete ? "win" : "lose"));
		finish.GetComponent<MFinish>().showStar(stars);
		if (complete)
		{
			MApplication.instance.profile.setStars(MApplication.instance.currentLevel, stars);
			// Unlocks the level after the current one and keeps those opened before; Levels enables
			// buttons whose index is below this value.
			MApplication.instance.profile.levels = Mathf.Max(MApplication.instance.profile.levels, MApplication.instance.currentLevel + 2);
		}
	}
	void FixedUpdate(){
		// A base call is non-virtual, so this runs MScene's OnUpdate directly, not the override in
		// this class.
		base.OnUpdate ();
	}
	protected override void OnBackClick()
	{
		base.OnBackClick();
		// From the finish panel Back goes to Menu; otherwise it toggles the pause panel.
		if(finish.active){
			Application.LoadLevel("Menu"); 
		}else if (MApplication.instance.pause)
		{
			HidePause();
		}
		else
		{
			ShowPause();
		}
	}

	
	protected override void OnUpdate()
	{
		// The countdown stops at level 4. updateLevel resets the countdown only on reaching 2 or
		// 3, so reaching any other level below 4 leaves it at or below zero, and the next tick
		// raises the level again.
		if (dragonLevel < 4){
			timeToNextLevel -= Time.deltaTime;
			if(timeToNextLevel <=0){
				updateLevel();
			}
		}
		base.OnUpdate();
		
		// While awake, all four timers rise at one second per second.
		if(!isSleeping){
			eatTime += Time.deltaTime;
			playTime += Time.deltaTime;
			pillsTime += Time.deltaTime;
			sleepTime += Time.deltaTime;
		} else{
			// While asleep, sleep recovers at twice real time, play grows at a third, hunger at a
			// quarter and pills at full rate. E.g. 1 s asleep takes sleepTime from 10 to 8 and
			// eatTime from 40 to 40.25.
			sleepTime -= 2*Time.deltaTime;
			playTime += Time.deltaTime/3;
			pillsTime += Time.deltaTime;
			eatTime += Time.deltaTime/4;
		}
		// Sleep ends by itself once the timer would go negative; the refresh shows the awake head
		// and redraws at once.
		if(sleepTime < 0){
			sleepTime = 0;
			isSleeping = false;
			updateSleeping();
			updateNeeds();
		}
		// Rings and bubble are redrawn every 3 seconds rather than every tick.
		timeToUpdate -= Time.deltaTime;
		if(timeToUpdate <= 0){
			timeToUpdate = 3;
			updateNeeds();
		}
	}
	
	void updateNeeds(){
		// Example: eatTime 90 of 180 gives eatPercent 50.
		eatPercent = (eatTime / eatTimeMax) * 100;
		playPercent = (playTime / playTimeMax) * 100;

		sleepPercent = (sleepTime / sleepTimeMax) * 100;

		pillsPercent = (pillsTime / pillsTimeMax) * 100;
//		cloud
		if(eatPercent >= 100 || playPercent >= 100 || sleepPercent >= 100 || pillsPercent >= 100){
			Complete(false, 0);
		}
		// The bubble shows the one need strictly above the other three; on a tie no branch runs
		// and the previous icon stays.
		if(eatPercent > playPercent && eatPercent > sleepPercent && eatPercent > pillsPercent){
			GameObject.Find("cloud/sleep").renderer.enabled = false;
			GameObject.Find("cloud/play").renderer.enabled = false;
			GameObject.Find("cloud/pills").renderer.enabled = false;
			GameObject.Find("cloud/eat").renderer.enabled = true;
			GameObject.Find("cloud").renderer.enabled = true;
		}
		if(playPercent > eatPercent && playPercent > sleepPercent&& playPercent > pillsPercent){
			GameObject.Find("cloud/sleep").renderer.enabled = false;
			GameObject.Find("cloud/pills").renderer.enabled = false;
			GameObject.Find("cloud/eat").renderer.enabled = false;
			GameObject.Find("cloud/play").renderer.enabled = true;
			GameObject.Find("cloud").renderer.enabled = true;
		}
		if(pillsPercent > playPercent && pillsPercent > sleepPercent&& pillsPercent > eatPercent){
			GameObject.Find("cloud/sleep").renderer.enabled = false;
			GameObject.Find("cloud/play").renderer.enabled = false;
			GameObject.Find("cloud/eat").renderer.enabled = false;
			GameObject.Find("cloud/pills").renderer.enabled = true;
			GameObject.Find("cloud").renderer.enabled = true;
		}
		if(sleepPercent > playPercent && sleepPercent > eatPercent&& sleepPercent > pillsPercent){
			GameObject.Find("cloud/play").renderer.enabled = false;
			GameObject.Find("cloud/pills").renderer.enabled = false;
			GameObject.Find("cloud/eat").renderer.enabled = false;
			GameObject.Find("cloud/sleep").renderer.enabled = true;
			GameObject.Find("cloud").renderer.enabled = true;
		}
		// Checked last so it overrides the choice above: when every need is under 15, the bubble
		// is hidden.
		if(sleepPercent < 15 && eatPercent < 15 && playPercent < 15 && pillsPercent < 15){
			GameObject.Find("cloud").renderer.enabled = false;
			GameObject.Find("cloud/sleep").renderer.enabled = false;
			GameObject.Find("cloud/play").renderer.enabled = false;
			GameObject.Find("cloud/pills").renderer.enabled = false;
			GameObject.Find("cloud/eat").renderer.enabled = false;
		}
		
//		eat
		for(int i = 0;i < 50 && i < Mathf.CeilToInt((eatTime / eatTimeMax) * 100 - 1)/2;i++){
			GameObject.Find("eatPart"+i).renderer.enabled = true;
		}
		for(int i = 49 ;i >= Mathf.CeilToInt((eatTime / eatTimeMax) * 100 - 1)/2;i--){
			GameObject.Find("eatPart"+i).renderer.enabled = false;
		}
//		play
		for(int i = 0;i < 50 && i < Mathf.CeilToInt((playTime / playTimeMax) * 100 - 1)/2;i++){
			GameObject.Find("playPart"+i).renderer.enabled = true;
		}
		for(int i = 49 ;i >= Mathf.CeilToInt((playTime / playTimeMax) * 100 - 1)/2;i--){
			GameObject.Find("playPart"+i).renderer.enabled = false;
		}
//		sleep
		for(int i = 0;i < 50 && i < Mathf.CeilToInt((sleepTime / sleepTimeMax) * 100 - 1)/2;i++){
			GameObject.Find("sleepPart"+i).renderer.enabled = true;
		}
		for(int i = 49 ;i >= Mathf.CeilToInt((sleepTime / sleepTimeMax) * 100 - 1)/2;i--){
			GameObject.Find("sleepPart"+i).renderer.enabled = false;
		}
//		pills
		for(int i = 0;i < 50 && i < Mathf.CeilToInt((pillsTime / pillsTimeMax) * 100 - 1)/2;i++){
			GameObject.Find("pillsPart"+i).renderer.enabled = true;
		}
		for(int i = 49 ;i >= Mathf.CeilToInt((pillsTime / pillsTimeMax) * 100 - 1)/2;i--){
			GameObject.Find("pillsPart"+i).renderer.enabled = false;
		}
	}
	void updateSleeping(){
		// The sprite path uses the current dragonLevel and the profile's head choice, and the
		// _sleep suffix picks the sleeping variant. Resources.Load returns null for a missing
		// asset, which leaves the head with no sprite.
		if (isSleeping)
		{
			 GameObject.Find("head").GetComponent<SpriteRenderer>().sprite = Resources.Load("art1/"+dragonLevel+" stage/head0" + MApplication.instance.profile.head +"_sleep", typeof(Sprite))as Sprite;
		}else{
			 GameObject.Find("head").GetComponent<SpriteRenderer>().sprite = Resources.Load("art1/"+dragonLevel+" stage/head0" + MApplication.instance.profile.head, typeof(Sprite))as Sprite;
		}
	}
	void updateLevel(){
		// Incrementing first makes the sprites below load from the new stage folder.
		dragonLevel++;
		foreach(string body in bodiesToChange)
		{
			BaseProfile profile = MApplication.instance.profile;
			// Reads the profile property named after the part; it must be an int property, since
			// the boxed value is unboxed to int.
			int val = (int)profile.GetType().GetProperty(body).GetValue(profile, null);
			Debug.Log("art1/"+dragonLevel+" stage/"+body+"0" + val);
			// Legs and hands have two scene objects, suffixed 1 and 2, each with its own sprite.
			if(body == "legs" || body == "hands"){
				GameObject.Find(body+"1").GetComponent<SpriteRenderer>().sprite = Resources.Load("art1/"+dragonLevel+" stage/"+body+"10" + val, typeof(Sprite))as Sprite;
				GameObject.Find(body+"2").GetComponent<SpriteRenderer>().sprite = Resources.Load("art1/"+dragonLevel+" stage/"+body+"20" + val, typeof(Sprite))as Sprite;
			}else
			{
				GameObject.Find(body).GetComponent<SpriteRenderer>().sprite = Resources.Load("art1/"+dragonLevel+" stage/"+body+"0" + val, typeof(Sprite))as Sprite;
			}
		}
		// Stages 2 and 3 each get a three-hour (10800 s) countdown and raise the bodies object, by
		// half a unit and by a third of a unit.
		if (dragonLevel == 2){
			timeToNextLevel = 3*3600;
			GameObject.Find("bodies").transform.position += Vector3.up/2;
		}
		if (dragonLevel == 3){
			timeToNextLevel = 3*3600;
			GameObject.Find("bodies").transform.position += Vector3.up/3;
		}
	}
	public void saveData(){
		// Copies the live state into the shared profile so loadData can restore it; sleep is
		// stored as 1 or 0.
		if(isSleeping)
			MApplication.instance.profile.isSleeping = 1;
		else
			MApplication.instance.profile.isSleeping = 0;
		MApplication.instance.profile.eatTime = eatTime;
		MApplication.instance.profile.playTime = playTime;
		MApplication.instance.profile.pillsTime = pillsTime;
		MApplication.instance.profile.sleepTime = sleepTime;
		MApplication.instance.profile.timeToNextLevel = timeToNextLevel;
		MApplication.instance.profile.dragonLevel = dragonLevel;
	}
	void loadData(){
		timeToNextLevel = MApplication.instance.profile.timeToNextLevel ;
		dragonLevel = MApplication.instance.profile.dragonLevel;
		if(MApplication.instance.profile.isSleeping == 1)
			isSleeping = true;
		else
			isSleeping = false;
		// Beyond the first stage the whole dragon is placed at the world origin.
		if(dragonLevel > 1){
		GameObject.Find("Dragon").transform.position = Vector2.zero;
		}
		foreach(string body in bodiesToChange)
		{
			BaseProfile profile = MApplication.instance.profile;
			int val = (int)profile.GetType().GetProperty(body).GetValue(profile, null);
			Debug.Log("art1/"+dragonLevel+" stage/"+body+"0" + val);
			if(body == "legs" || body == "hands"){
				GameObject.Find(body+"1").GetComponent<SpriteRenderer>().sprite = Resources.Load("art1/"+dragonLevel+" stage/"+body+"10" + val, typeof(Sprite))as Sprite;
				GameObject.Find(body+"2").GetComponent<SpriteRenderer>().sprite = Resources.Load("art1/"+dragonLevel+" stage/"+body+"20" + val, typeof(Sprite))as Sprite;
			}else
			{
				GameObject.Find(body).GetComponent<SpriteRenderer>().sprite = Resources.Load("art1/"+dragonLevel+" stage/"+body+"0" + val, typeof(Sprite))as Sprite;
			}
		}
		// The timers are restored after the sprites; Start then draws them.
		eatTime = MApplication.instance.profile.eatTime;
		playTime = MApplication.instance.profile.playTime;
		pillsTime = MApplication.instance.profile.pillsTime;
		sleepTime = MApplication.instance.profile.sleepTime;
	}
	void screenShot(){
		// Random.Range with ints excludes the upper bound, so the suffix is 0 to 11110; a repeated
		// number overwrites the earlier file.
		string path = Application.persistentDataPath + "/screen"+ Random.Range(0,11111).ToString() + ".png";
		Debug.Log(path);
		Application.CaptureScreenshot(path);
	}
	void Update(){
		// Space takes a screenshot into the persistent data folder.
		if (Input.GetKeyDown(KeyCode.Space))
		{
				screenShot ();
		}
	}

}
