/*
 * Runs a touch-driven shooter: holding the fire button sets isdown, and each OnGUI pass then calls
 * BulletFire through DrawGamePlayGUI. BulletFire spends a 30-round burst, starts a timed reload,
 * and raycasts from the screen centre. The hit collider's tag chooses a handler that plays a death
 * animation, adds score and destroys the target, or spawns a surface effect. OnGUI also draws the
 * crosshair and health bar, and once health reaches zero it calls OnDeath, which stores the best
 * score in PlayerPrefs and shows the game-over object. The static isPause, isSnipper and
 * MAX_HEALTH live on the class rather than the instance, so Start has to reset isPause and
 * MAX_HEALTH on each load.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(CharacterController))]
[System.Serializable]
public class GameManager : MonoBehaviour {

public GameObject prefebFireEffect;
public GameObject prefebTerrain;
public GameObject gunFireFlamePos;
public GameObject gunFireFlame;
public GameObject GunMachine;

private GameObject fireEffect;
private GameObject enemyRegdoll;

public GameObject heliAudio;
public GameObject explosion;
public GameObject waterEffect;
public GameObject woodEffect;
public GameObject metalEffect;
public GameObject concreteEffect;
public GameObject enemyModel;
Vector2 touchDeltaPosition;

/// <summary>
/// Rounds left in the current burst. BulletFire takes one per shot, and ReloadWeapon refills it to
/// 30.
/// </summary>
int playerGunBurst = 30;
/// <summary>
/// Whole-second Time.time that firing and zoom toggling must pass. ReloadWeapon sets it to now plus
/// 4, truncated: at Time.time 12.7 it becomes 16, so shooting resumes 3.3 s later.
/// </summary>
int timeReload;
/// <summary>
/// Earliest whole second at which the empty-gun sound may play again, so it sounds at most about
/// once a second.
/// </summary>
int DFireTime;
int countReload = 90;
int INITIAL_HEALTH = 1000 ;
[System.NonSerialized] public static float MAX_HEALTH = 1000;
public int [] enemyPower;
public Text currentScoreText;
public Text bestScoreText;
public RaycastHit hit;
public  AnimationClip DieAnim;
public  AnimationClip DieAnimSquat;
public  AnimationClip DieAnimRG;
public  AudioClip waterSound;
public  AudioClip buttonClick;

public bool isAnimPlaying1;
public bool isAnimPlaying2;
public bool isAnimPlayingRG;
public bool enemyHit;
bool isReloadSec;
[System.NonSerialized]public static bool isSnipper;
bool istexFire = true;
[System.NonSerialized] public static bool isPause;
bool isAdsPause = true;
public bool playerDead;

public AudioClip ReloadSound;
public AudioClip FireSound;
public AudioClip playerBurstSound;
public AudioClip metalSound;
public AudioClip woodSound;
public AudioClip concreteSound;
public AudioClip shellSound;
public AudioClip heliHitSound;
public AudioClip playerGotHit;

public AudioClip circleBackSound; 
public AudioClip ctAffirmSound;
public AudioClip allQuietSound;

public AudioClip anyoneSeeAnythingSound;
public AudioClip nothingHappeningOverHereSound;

public AudioClip ctEnemysSound;
public AudioClip theresTooManyOfThemSound;
public AudioClip ctInposSound;

public AudioClip hit1EnemyDownSound;
public AudioClip hit2GoodShotCommanderSound;
public AudioClip hit3WellDoneSound;
public AudioClip hit4TheActionsHereSound;
public AudioClip hit5TheyWontGetAwaySound;
	
public AudioClip powerThirtydownOhManSound;
public AudioClip powerDownFityFireassisSound;
public AudioClip powerDownSeventySound;
public AudioClip powerDownNintyblowSound;

float SW = Screen.width, SH = Screen.height;
public GUISkin guiSkin;

Texture texsnipperPointer;
public GUIStyle texPause;
Texture texFire;
Texture texFire1;
public GUIStyle texSnipper;
Texture targetPointer;
Texture clockBG;
Texture clockFG;
public GUIStyle texResume;
public GUIStyle texRestart;
public GUIStyle texMenu;
Texture texBG;
Texture texBGPause;
Texture texBGOver;
float clockFGMaxWidth;
/// <summary>
/// Starts at 100 and is read as a percentage while MAX_HEALTH equals INITIAL_HEALTH. Otherwise
/// OnGUI overwrites it with MAX_HEALTH on the 1000 scale.
/// </summary>
float currentHealth;
int btnHealthX, btnHealthY, btnHealthWidth, btnHealthHeight;

public int WEAPON_GUN = 1;

public int SelWeapon = 1;

Rect rectFire;
int score;
int bestScore;
/// <summary>
/// Hit count for each target tagged HeliStandingEnemy or HeliSittingEnemy. An entry is removed on
/// the fifth hit, when that target dies.
/// </summary>
public Dictionary<GameObject, int> heliEnemyHealth = new Dictionary<GameObject, int>();

public GameObject Player_Gun;
public CharacterController character;

float cameraShakeFactor = 0.2f;
bool isdown;
public Renderer muzzleFlash;
/// <summary>
/// Starts below any real frame number, so LateUpdate shows no muzzle flash on the first frames.
/// </summary>
private int m_LastFrameShot = -10;
public MouseLock Script;
public MouseLock rotationScript;
public Transform cameraPos;
bool isDeathAds;
public GameObject pauseObj;
public GameObject zoomImage;
public GameObject gameOver;
public AudioClip explosionSound;
bool isHealthFirstSoundPlay;
bool isHealthSecondSoundPlay;
bool isHealthThirdSoundPlay;
bool isHealthForthSoundPlay;
bool isFireButtonTexture;
public Rigidbody GOPos;

void Start () {
muzzleFlash.enabled = false;
// Every size comes from the screen height, so the button stays square on any aspect ratio.
rectFire = new Rect (SW - SH*0.237f, SH - SH*0.9f, SH*0.216f, SH *0.216f);


loadResources();
	isAdsPause = true;

	// Needs loadResources to have run first, because clockFG is only assigned there.
	clockFGMaxWidth = clockFG.width;
	currentHealth = 100;

	// HUD sizes scale with screen height; the trailing numbers are the older fixed values.
	btnHealthWidth = (int)(SH * 0.332f);	// 0.33 
	btnHealthHeight = (int)(SH * 0.043f);	// 0.043

	btnHealthX = (int)(SH *0.02f);	// 10
	btnHealthY = (int)(SH * 0.02f);	// 10

	guiSkin.customStyles[0].fontSize = (int)(SH * 0.032f);
	guiSkin.customStyles[1].fontSize = (int)(SH * 0.052f);
	guiSkin.customStyles[2].fontSize = (int)(SW * 0.02f);

	isPause = false;
	// MAX_HEALTH is static and keeps its value across scene loads, so it is reset here for OnGUI's
	// equality test.
	MAX_HEALTH = INITIAL_HEALTH;
	bestScore = PlayerPrefs.GetInt("bestScore");


	// Only the stored value "False" mutes the game. Any other value is rewritten as "True", so
	// later checks compare against "True".
	if( PlayerPrefs.GetString( "SoundOn" ) == "False" )
		AudioListener.volume = 0;
	else
	{
		
		PlayerPrefs.SetString( "SoundOn" , "True");
		AudioListener.volume = 1;
	}
	heliAudio.SetActive( PlayerPrefs.GetString("SoundOn") == "True");
	

}


/// <summary>
/// Loads textures from a Resources folder by name, with hover and pressed states sharing one
/// selector image. A name that is not found leaves the field null.
/// </summary>
void loadResources()
{
//Pause button	
texPause.normal.background = Resources.Load("texPause1") as Texture2D;
texPause.hover.background = Resources.Load("pause-selector") as Texture2D;
texPause.active.background = Resources.Load("pause-selector") as Texture2D;

texFire = Resources.Load ("texFire") as Texture;
texFire1 = Resources.Load ("fire-button-selector") as Texture;

// for zoom button to disable flash
texSnipper.normal.background = Resources.Load("texSnipper") as Texture2D;
texSnipper.hover.background = Resources.Load("zoom-button-selector") as Texture2D;
texSnipper.active.background = Resources.Load("zoom-button-selector") as Texture2D;


targetPointer = Resources.Load ("texTargetPointer", typeof(Texture)) as Texture;
clockBG = Resources.Load ("clockBG", typeof(Texture)) as Texture;
clockFG = Resources.Load ("clockFG", typeof(Texture)) as Texture;

//Resume button
texResume.normal.background = Resources.Load("texResume") as Texture2D;
texResume.hover.background = Resources.Load("resume-selector") as Texture2D;
texResume.active.background = Resources.Load("resume-selector") as Texture2D;

//Restart button
texRestart.normal.background = Resources.Load("texRestart") as Texture2D;
texRestart.hover.background = Resources.Load("replay-selector") as Texture2D;
texRestart.active.background = Resources.Load("replay-selector") as Texture2D;

//Menu button
texMenu.normal.background = Resources.Load("texMenu") as Texture2D;
texMenu.hover.background = Resources.Load("yes-selector") as Texture2D;
texMenu.active.background = Resources.Load("yes-selector") as Texture2D;

texBG = Resources.Load ("texBG", typeof(Texture)) as Texture;
texBGPause = Resources.Load ("game-paused-bg", typeof(Texture)) as Texture;
texBGOver = Resources.Load ("game-over-bg", typeof(Texture)) as Texture;
texsnipperPointer = Resources.Load("snipper", typeof(Texture)) as Texture;
}
void LateUpdate ()
	{
		// BulletFire runs from OnGUI, which comes after LateUpdate in a frame. A shot taken in
		// frame N therefore lights the flash in frame N+1 only, giving one visible frame per shot.
		if (m_LastFrameShot == Time.frameCount - 1)
			muzzleFlash.enabled = true;
		else
			muzzleFlash.enabled = false;
	}
void Update ()
{

// The flag is cleared as it is consumed, so each rocket plays one explosion. Shake repeats every
// 0.1 s until StopShake cancels it at 0.7 s, about seven lifts of 0.08 each.
if(RocketSoldierAI.isRocketFire)
{	
	explosion.SetActive(true);
	explosion.GetComponent<ParticleSystem>().Play();
	RocketSoldierAI.isRocketFire = false;
	AudioSource.PlayClipAtPoint(explosionSound, transform.position);
	InvokeRepeating("Shake", 0f, 0.1f);
	Invoke("StopShake", 0.7f);
}
	if(isAdsPause)
		isAdsPause = false;
	// While dead, this object sinks at 0.2 × 0.3 = 0.06 units a second until cameraPos is at 0.15
	// local height or lower.
	if(playerDead)
	{
		GameObject.Find("heliInterier").transform.localPosition = new Vector3(100,100,100);
		rotationScript.enabled = false;
		if(cameraPos.localPosition.y > 0.15f)
		transform.Translate(new Vector3 (0,-0.2f,0) * Time.deltaTime*0.3f);
	}

	// Only raises the flag; the next OnGUI pass sees isPause and shows the pause object.
	if (Input.GetKeyDown (KeyCode.Escape)) 
	isPause = true;
}

/// <summary>
/// OnGUI calls this on every GUI event while health is zero or less. isDeathAds limits the ads to
/// the first call, and the best score is written only when it is beaten.
/// </summary>
public void OnDeath()
{
	if(!isDeathAds)
	{
		AdsManager.ShowAd();
		AdsManager.ShowBannerAd();
		isDeathAds = true;
	}
		if(score>bestScore)
		{
			bestScore=score;
			PlayerPrefs.SetInt("bestScore", bestScore);
			PlayerPrefs.Save();
		}
	
heliAudio.SetActive(false);
Script.enabled = false;
Player_Gun.SetActive(false);

gameOver.SetActive(true);
}

/// <summary>
/// Unity can call this several times a frame, once per GUI event. That is why firing here is
/// rate-limited by the gun animation and not by call count.
/// </summary>
void OnGUI () {

BreathSound();

if(currentHealth>0)
{
if(!isSnipper)
GUI.DrawTexture(new Rect( SW/2 - targetPointer.width/3.7f, SH/2 - targetPointer.height/3.4f, 
		                        targetPointer.width/2, targetPointer.height/2), targetPointer);
}

if (!isPause && currentHealth > 0)
DrawGamePlayGUI();
// SHOW CLOCK
float healthBar;

// Example with a screen height of 1000: btnHealthWidth is 332, so full width is about 270 px, and
// health 50 gives about 135 px. If MAX_HEALTH is 600, the else branch gives 0.6 × 270 ≈ 162 px.
if(MAX_HEALTH == INITIAL_HEALTH)
healthBar  = (currentHealth/100) * (btnHealthWidth/1.23f);

else{
currentHealth = MAX_HEALTH;
healthBar  = (currentHealth/INITIAL_HEALTH) * (btnHealthWidth/1.23f); 
}
GUI.DrawTexture(new Rect(SH *0.059f, btnHealthY + btnHealthY * 1.8f, healthBar, btnHealthHeight - btnHealthHeight * 1.6f), clockFG);
GUI.DrawTexture(new Rect(btnHealthX, btnHealthY, btnHealthWidth, btnHealthHeight), clockBG);
GUI.skin = guiSkin;

currentScoreText.text = "Score : " + score;
// Shows the stored value, which OnDeath updates, so it can trail a record score until death.
bestScoreText.text = "Best : " + PlayerPrefs.GetInt("bestScore");

if(isPause && currentHealth>0)
	{
		heliAudio.SetActive(false);
		DrawPauseDialog();
	}

// Death is detected here, not in Update, so it depends on OnGUI running.
if(currentHealth<=0)
{
playerDead = true;
OnDeath ();
}
}

public virtual void DrawPauseDialog()
{
	pauseObj.SetActive(true);
}

public virtual void BreathSound()
{
}
/// <summary>
/// A field of view of 10 gives the zoomed view, and 40 the normal one. The choice is re-applied on
/// every call, following isSnipper.
/// </summary>
public virtual void DrawGamePlayGUI() {

if (isPause || currentHealth <= 0)
		return;
		
		// for snipper
		if (isSnipper) {
			GetComponent<Camera>().fieldOfView = 10;
			zoomImage.SetActive(true);
		}
		else {
				GetComponent<Camera>().fieldOfView = 40;
				zoomImage.SetActive(false);
		}

//----------------------------// fire button
if(isdown)
BulletFire (); //no GetkeyDown becaues of automatic firing
}

/// <summary>
/// Mutes everything through AudioListener. Resume and replay restore volume only when SoundOn is
/// "True".
/// </summary>
public virtual void pauseBtnScript() 
{ 
	GetComponent<AudioSource>().PlayOneShot(buttonClick, 2);

	AdsManager.ShowAd();
	AdsManager.ShowBannerAd();
	isPause = true;
	AudioListener.volume = 0;
}

/// <summary>
/// isAdsPause is raised here and cleared on the next Update.
/// </summary>
public virtual void resumeBtnScript( ) 
	{ 
		isPause = false;
		isAdsPause = true;
		if( PlayerPrefs.GetString("SoundOn") == "True" )
		{
			heliAudio.SetActive(true);
			AudioListener.volume = 1;
		}
		pauseObj.SetActive( false );
		GetComponent<AudioSource>().PlayOneShot(buttonClick, 2);
	}

/// <summary>
/// Loads scene index 1, and menuBtnScript loads index 0; both hide the pause and game-over objects
/// first.
/// </summary>
public virtual void rePlayBtnScript() 
		{ 
			if(PlayerPrefs.GetString("SoundOn") == "True" )
			{
				heliAudio.SetActive(true);
				AudioListener.volume = 1;
			}
			GetComponent<AudioSource>().PlayOneShot(buttonClick, 2);
			StartCoroutine(Load());	
			pauseObj.SetActive( false );
			gameOver.SetActive( false );
			Application.LoadLevel(1);
		}

public virtual void menuBtnScript() 
{ 
		if( PlayerPrefs.GetString("SoundOn") == "True" )
			AudioListener.volume = 1;
		GetComponent<AudioSource>().PlayOneShot(buttonClick, 2);
		StartCoroutine(Load());		
		pauseObj.SetActive( false );
	gameOver.SetActive( false );
	Application.LoadLevel(0);
}
/// <summary>
/// Toggling is ignored until the reload time has passed, so zoom cannot change mid-reload.
/// </summary>
public virtual void zoomBtnScript() {
	if(Time.time > timeReload )
		isSnipper  = !isSnipper;

}
/// <summary>
/// This pair holds isdown for as long as the on-screen fire button is pressed.
/// </summary>
public virtual void firedownBtnScript() {
	isdown = true;
}
public virtual void fireUpBtnScript() {
	isdown = false;
}

/// <summary>
/// A shot needs four gates: the reload time has passed, countReload is not negative, rounds remain,
/// and the gun animation is idle. The length of the "Fire" clip therefore sets the rate of fire.
/// The shot that spends the last round calls ReloadWeapon within the same call.
/// </summary>
public virtual void BulletFire () {

		    if (Time.time > timeReload)
			{
				if(countReload >= 0 )
				{
					if (playerGunBurst > 0)
					{
					if(!GunMachine.GetComponent<Animation>().isPlaying)
					{
								m_LastFrameShot = Time.frameCount;
		
								AudioSource.PlayClipAtPoint(FireSound,transform.position);
								GetComponent<AudioSource>().PlayOneShot(shellSound, 1);
								GunMachine.GetComponent<Animation>().Play("Fire");	

								if (playerGunBurst>0)
									playerGunBurst-=1;
								
								if (Time.time > timeReload && playerGunBurst <= 0 && countReload>0) {
									
									ReloadWeapon ();
								} 
								
								
								OnColliderHit ();
								
					}
					
				 }
				}
			}
			
			// Plays the empty-gun sound when no rounds are left. DFireTime moves one second ahead
			// each time so it does not repeat every call.
			if (playerGunBurst <= 0 && Time.time > DFireTime)
			{
				DFireTime = (int)(Time.time + 1);
					AudioSource.PlayClipAtPoint(playerBurstSound,transform.position);
			}       
		
}

/// <summary>
/// Sets the reload window that BulletFire and zoomBtnScript check, and refills the burst straight
/// away. The refilled rounds stay blocked until timeReload has passed.
/// </summary>
public virtual void ReloadWeapon () {
	
	AudioSource.PlayClipAtPoint(ReloadSound,transform.position);
	GunMachine.GetComponent<Animation>().Play("Reload");
	timeReload = (int)(Time.time + 4); //calculating the time taken for reload animation
	
	isReloadSec = true;
	countReload -= 0;
	playerGunBurst = 30;

}

/// <summary>
/// Casts a ray through the centre of Camera.main and stores the result in the hit field. The Hit*
/// handlers read that field, so they are only valid right after this call.
/// </summary>
public virtual void OnColliderHit() {
	
	Ray ray = Camera.main.ViewportPointToRay(new Vector3(0.5f, 0.5f, 0));
	if (Physics.Raycast(ray, out hit)) {
		string t = hit.collider.tag;
		if (t == "Enemy1") {
			HitEnemy1();
		} else if (t == "Enemy2") {
			HitEnemy2();
		} else if (t == "Enemy3") {
			HitEnemy3();
		} else if (t == "TopEnemy") {
			HitTopEnemy();
		} else if (t == "HeliStandingEnemy") {
			HeliStandingEnemy();
			} else if (t == "HeliSittingEnemy") {
			HeliSittingEnemy();
		} else if (t == "Metal") {
			// Surface effects are removed after one second, so repeated fire does not pile up
			// objects.
			GameObject metalEff = (GameObject) Instantiate (metalEffect, hit.point,transform.rotation);
			Destroy (metalEff, 1.0f);
			GetComponent<AudioSource>().PlayOneShot(metalSound, 2);
		} else if (t == "Wood") {
			GameObject woodEff = (GameObject) Instantiate (woodEffect, hit.point,transform.rotation);
			Destroy (woodEff, 1.0f);
			GetComponent<AudioSource>().PlayOneShot(woodSound, 2);
		} else if (t == "Concrete") {
			GameObject concreteEff = (GameObject) Instantiate (concreteEffect, hit.point,transform.rotation);
			Destroy (concreteEff, 1.0f);
			GetComponent<AudioSource>().PlayOneShot(concreteSound, 2);
		} else if (t == "Water") {
			GameObject waterEff = (GameObject) Instantiate (waterEffect, hit.point,transform.rotation);
			Destroy (waterEff, 1.0f);
			GetComponent<AudioSource>().PlayOneShot(waterSound, 5);
		} else {
			print ("Nothing");
		}
	}
}

public virtual IEnumerator Load(){
Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
		Handheld.StartActivityIndicator();
		yield return new WaitForSeconds(0);
}
/// <summary>
/// Score and a voice line come only when the death animation is not already playing. Shots at an
/// enemy that is already dying add nothing, though they restart the clip and the 2.5 s destroy
/// timer.
/// </summary>
public virtual void HitEnemy1(){
fireEffect = (GameObject) Instantiate (prefebFireEffect,hit.point,transform.rotation);
Destroy (fireEffect, 0.25f);
if(hit.collider.GetComponent<Animation>().IsPlaying("Daying_on_belt") == false)
{
	score = score + 10;
	PlayeHitSound();
}
	hit.collider.gameObject.GetComponent<Animation>()["Daying_on_belt"].layer = 2;
	hit.collider.gameObject.GetComponent<Animation>().Play("Daying_on_belt");
	
	Destroy (hit.collider.gameObject,2.5f);
}
public virtual void HitEnemy2()
{
fireEffect = (GameObject) Instantiate (prefebFireEffect,hit.point,transform.rotation);
Destroy (fireEffect, 0.25f);
if(hit.collider.GetComponent<Animation>().IsPlaying("Daying_squat")== false)
	{
		PlayeHitSound();
		score = score + 10;
	}
	// A speed of 0.7 slows the death clip. The higher layer makes it override lower-layer
	// animations on the model.
	hit.collider.gameObject.GetComponent<Animation>()["Daying_squat"].speed = 0.7f;
	hit.collider.gameObject.GetComponent<Animation>()["Daying_squat"].layer = 3;
	hit.collider.gameObject.GetComponent<Animation>().Play("Daying_squat");
	
	Destroy (hit.collider.gameObject,1.5f);
}
public virtual void HitEnemy3()
{

fireEffect = (GameObject) Instantiate (prefebFireEffect,hit.point,transform.rotation);
Destroy (fireEffect, 0.25f);
if(hit.collider.GetComponent<Animation>().IsPlaying("MRG_Daying_squat")== false)
	{
		PlayeHitSound();
		score = score + 10;
	}
	hit.collider.gameObject.GetComponent<Animation>()["MRG_Daying_squat"].speed = 0.7f;
	hit.collider.gameObject.GetComponent<Animation>()["MRG_Daying_squat"].layer = 4;
	hit.collider.gameObject.GetComponent<Animation>().Play("MRG_Daying_squat");
	
	Destroy (hit.collider.gameObject,1.5f);
}
public virtual void HitTopEnemy()
{
fireEffect = (GameObject) Instantiate (prefebFireEffect,hit.point,transform.rotation);
Destroy (fireEffect, 0.25f);
if(hit.collider.GetComponent<Animation>().IsPlaying("Daying_on_back")== false)
	{
		PlayeHitSound();
		score = score + 10;
	}
	hit.collider.gameObject.GetComponent<Animation>()["Daying_on_back"].speed = 0.7f;
	hit.collider.gameObject.GetComponent<Animation>()["Daying_on_back"].layer = 3;
	hit.collider.gameObject.GetComponent<Animation>().Play("Daying_on_back");
	
	Destroy (hit.collider.gameObject,1.5f);
}
public virtual void HeliStandingEnemy()
{
fireEffect = (GameObject) Instantiate (prefebFireEffect,hit.point,transform.rotation);
Destroy (fireEffect, 0.25f);
// The first hit stores 0 + 1 = 1. The fifth reaches 5, kills the target for 30 points and removes
// its entry. Hits two to four only spawn the fire effect.
heliEnemyHealth[hit.collider.gameObject] = heliEnemyHealth.GetValueOrDefault(hit.collider.gameObject) + 1;
if(heliEnemyHealth[hit.collider.gameObject] == 5)
{

if(hit.collider.GetComponent<Animation>().IsPlaying("Daying_on_belt") == false)
{
		score = score + 30;
		PlayeHitSound();
}

	hit.collider.gameObject.GetComponent<Animation>()["Daying_on_belt"].layer = 2;
	hit.collider.gameObject.GetComponent<Animation>().Play("Daying_on_belt");


	Destroy (hit.collider.gameObject,2.5f);
	
	heliEnemyHealth.Remove(hit.collider.gameObject);
}
}
public virtual void HeliSittingEnemy(){

fireEffect = (GameObject) Instantiate (prefebFireEffect,hit.point,transform.rotation);
Destroy (fireEffect, 0.25f);

heliEnemyHealth[hit.collider.gameObject] = heliEnemyHealth.GetValueOrDefault(hit.collider.gameObject) + 1;

// Same five-hit rule as HeliStandingEnemy, using the squat death clip and a 1.5 s destroy.
if(heliEnemyHealth[hit.collider.gameObject] == 5)
{
if(hit.collider.GetComponent<Animation>().IsPlaying("Daying_squat")== false)
	{
		PlayeHitSound();
		score = score + 30;
	}
	hit.collider.gameObject.GetComponent<Animation>()["Daying_squat"].speed = 0.7f;
	hit.collider.gameObject.GetComponent<Animation>()["Daying_squat"].layer = 3;
	hit.collider.gameObject.GetComponent<Animation>().Play("Daying_squat");
	
	Destroy (hit.collider.gameObject,1.5f);
	
	heliEnemyHealth.Remove(hit.collider.gameObject);
}
}

/// <summary>
/// Random.Range with whole-number bounds excludes the maximum, so 0 to 4 each pick one of five
/// clips with equal chance.
/// </summary>
public virtual void PlayeHitSound()
{

	int playerHitWord = Random.Range(0,5);
	if(playerHitWord == 0)
		GetComponent<AudioSource>().PlayOneShot(hit1EnemyDownSound, 1);
	else if(playerHitWord == 1)
	GetComponent<AudioSource>().PlayOneShot(hit2GoodShotCommanderSound, 1);
	else if(playerHitWord == 2)
	GetComponent<AudioSource>().PlayOneShot(hit3WellDoneSound, 1);
	else if(playerHitWord == 3)
	GetComponent<AudioSource>().PlayOneShot(hit4TheActionsHereSound, 1);
	else GetComponent<AudioSource>().PlayOneShot(hit5TheyWontGetAwaySound, 1);
}

/// <summary>
/// Each call lifts Player by 0.08. StopShake sets a fixed height instead of undoing the lifts, so
/// the end position does not depend on how many calls ran.
/// </summary>
public virtual void Shake(){

            Vector3 playerPosition = GameObject.Find("Player").transform.localPosition;
		   playerPosition.y += 0.08f;
		   GameObject.Find("Player").transform.localPosition = playerPosition;
		}

/// <summary>
/// Puts the camera and heliInterier back at fixed local positions, including the object that Update
/// moves away while playerDead is set.
/// </summary>
public virtual void CameraRepositioning(){
print ("Back to orignal position");


    GameObject.Find("Main Camera").transform.localPosition = new Vector3(0, 0.9070835f, 0);
    GameObject.Find("heliInterier").transform.localPosition = new Vector3(-0.0170173f, 1.294332f, -0.1130926f);
}

public virtual void StopShake(){
CancelInvoke("Shake");
Vector3 playerPosition = GameObject.Find("Player").transform.localPosition;
playerPosition.y = 0.392745f;
GameObject.Find("Player").transform.localPosition = playerPosition;
}


/// <summary>
/// Uses a volume scale of 5, louder than the other one-shots here.
/// </summary>
public virtual void PlayerGotHit()
{
GetComponent<AudioSource>().PlayOneShot(playerGotHit, 5);
}
}
