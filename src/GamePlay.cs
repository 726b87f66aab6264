/*
 * Runs one game session. Awake publishes the instance as main, Start wires up music and the hero's
 * components, and PlayHeroRun starts the hero and a 100 ms System.Timers.Timer. The timer fires on
 * a worker thread, so myEvent only counts ticks into pendingTicks; Update drains them on the main
 * thread through ApplyTick, which adds score in a normal run or counts down RemainTime in an
 * activity. On Android and iPhone, Update also turns the first touch into a direction via
 * AnalyzeSwipe and hands it to HandleSwipe. GamePause, GameOver and ActivityOver stop the timer.
 */
using UnityEngine;
using System.Timers;

public class GamePlay : MonoBehaviour
{
		/// <summary>
		/// Set in Awake; other scripts reach the running session through it, for example
		/// FlashStarAndWing reading gameStatus.
		/// </summary>
		public static GamePlay main = null;
		public GameStatusEnum gameStatus;
		public GameObject hero;
		private HeroStatus heroStatus;
		private HeroController heroController;
		private HeroMoveController heroMoveController;
		private bool isSwipeActive = false;
		public TileSortTypeEnum currenTileSortType = TileSortTypeEnum.TypeA;

		public float myTime;
		GUIStyle myGUIStyle;
		private MapController mapController;
		public GamePerformanceEnum gamePerformance;

		//! Camera
		public Transform MainGameraGameObjecet;
		public HeroController HeroController {
				get{ return heroController; }
		}

		private bool isPause = false;

		private int nowCount = 0;

		private MySwipe currentSwipe;

		private bool _paused;

		/// <summary>
		/// Once started, this fires every 100 ms of real time regardless of Time.timeScale. It has
		/// no effect until StartCountDown subscribes myEvent.
		/// </summary>
		private Timer gameTime = new Timer (100);

		/// <summary>
		/// Ticks counted by the timer thread but not yet applied. It is accessed only through
		/// Interlocked, so both threads see one consistent count.
		/// </summary>
		private int pendingTicks = 0;
		
		void Awake ()
		{
				main = this;
				heroStatus = HeroStatus.IDLE;
				myGUIStyle = new GUIStyle ();
				myGUIStyle.normal.background = null;
				myGUIStyle.normal.textColor = new Color (1.0f, 0.0f, 0.0f);
				myGUIStyle.fontSize = 20;
				// Keeps the device screen from dimming during play.
				Screen.sleepTimeout = SleepTimeout.NeverSleep;
		}
		
		void Start ()
		{
				MusicManager.GetInstance ().ChangeBGMusic (BGMType.BattleBGM);
				// Parenting the music object to the camera at its origin makes the audio follow
				// the view.
				MusicManager.GetInstance ().GetMusicGameObject ().transform.parent = MainGameraGameObjecet;
				MusicManager.GetInstance ().GetMusicGameObject ().transform.localPosition = Vector3.zero;
				heroController = hero.GetComponent<HeroController> ();
				heroMoveController = hero.GetComponent<HeroMoveController> ();
				mapController = this.gameObject.GetComponent<MapController> ();
				// An activity id of 0 means a normal run, which is the only case counted toward
				// today's plays.
				if (PlayerSession.getInstance ().NowActivityId == 0) {
						PlayerSession.getInstance ().AddTodayPlayGameTimes ();
				}
				// A one-run daily quest counts from the start of each run.
				DailyQuestController.GetInstance ().RestOnceType ();
		
				PlayerSession.getInstance ().goldBoxController.HideGoldBoxGameObjcet ();
		}

		public void StartCountDown ()
		{
				// Each call adds one more handler, so two calls would make every elapsed event
				// count as two ticks.
				gameTime.Elapsed += new ElapsedEventHandler (myEvent);
		}

		#region Swipe handling

		void OnEnable ()
		{
		}

		void OnDisable ()
		{
		}

		void OnDestroy ()
		{
				// Stopping and disposing the timer keeps its thread from raising more events after
				// this object is gone.
				gameTime.Stop ();
				gameTime.Dispose ();
		}

		private void UnsubscribeEvent ()
		{

		}

		void SwipeStart (Gesture gesture)
		{
				isSwipeActive = true;
		}

		void SwipeEnd (Gesture gesture)
		{
				isSwipeActive = false;
		}

		void Swipe (Gesture gesture)
		{
				if (PlayerSession.getInstance ().IsVictory) {
						return;
				}
				if (PlayerSession.getInstance ().PlayerInfo.IsFinishActivityGuide == 1) {
						if (!PlayerSession.getInstance ().heroMoveController.isStartMove) {
								return;
						}
				}
		}
		#endregion

		/// <summary>
		/// Runs on the timer thread and only counts the tick; Update applies it on the main thread.
		/// </summary>
		public void myEvent (object source, ElapsedEventArgs e)
		{
				System.Threading.Interlocked.Increment (ref pendingTicks);
		}

		private void ApplyTick ()
		{
				// Ticks that arrive while items are disabled, during the guide, with the hero
				// dead, or with the UI panel hidden are dropped rather than held, because Update
				// has already zeroed the counter.
				if (!PlayerSession.getInstance ().IsCanUseItem || PlayerSession.getInstance ().IsGuide || PlayerSession.getInstance ().heroController.heroLiveStatus == HeroLiveStatusEnum.Dead || !PlayerSession.getInstance ().IsShowUIPanel) {
						return;
				}
		
				if (PlayerSession.getInstance ().NowActivityId == 0) {
						// At ten ticks per second, a normal run calls setPlayScore(1) ten times
						// per second, while an activity lowers RemainTime by 1.0 per second.
						PlayerSession.getInstance ().setPlayScore (1);
				} else {
						PlayerSession.getInstance ().RemainTime -= 0.1f;
				}
		}


		#region auxiliary method

		public HeroStatus getHeroStarus ()
		{
				return heroStatus;
		}

		public void setHeroStarus (HeroStatus status)
		{
				heroStatus = status;
		}

		public void PlayHeroRun ()
		{
				heroStatus = HeroStatus.RUN;
				gameStatus = GameStatusEnum.Start;
				heroMoveController.MoveStart ();
				gameTime.Start ();
				// Time.time is scaled, so bossLevelGameTime measures game time since this call and
				// leaves out spans when Time.timeScale is 0.
				myTime = Time.time;
		}
		
		public void GamePause (bool isActive)
		{
				// Pausing stops the timer, the hero's movement and the audio; resuming restarts
				// all three. Time.timeScale is left for the caller to set.
				if (isActive) {
						gameStatus = GameStatusEnum.Pause;
						gameTime.Stop ();
						heroMoveController.isStartMove = false;
						MusicManager.GetInstance ().CloseAllAudioSource ();
				} else {
						gameStatus = GameStatusEnum.Start;
						gameTime.Start ();
						heroMoveController.isStartMove = true;
						MusicManager.GetInstance ().OpenAllAudioSource ();
				}
		}

		public void GameOver ()
		{
				gameStatus = GameStatusEnum.GameOver;
				gameTime.Stop ();

		}

		public float bossLevelGameTime ()
		{
				return Time.time - myTime;
		}
		
		public void ActivityOver ()
		{
				gameTime.Stop ();
		}

		public void ResetHeroAnimation ()
		{
				heroMoveController.RestartGamePlay ();
		}
		#endregion

		void Update ()
		{
				// Exchange reads and zeroes the count in one step, so a tick raised between the
				// read and the reset is neither lost nor applied twice. Example: a 350 ms frame
				// can collect three ticks, applied here as three ApplyTick calls.
				int ticks = System.Threading.Interlocked.Exchange (ref pendingTicks, 0);
				for (int i = 0; i < ticks; i++) {
						ApplyTick ();
				}
				// Touch input and the Escape key, which is the Android back button, are handled
				// only on device builds.
				if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) {
						HandleControls ();
						if (Input.GetKeyDown (KeyCode.Escape)) {
								DisplayPausePanel (true);
						}
				}
		}
		
		/// <summary>
		/// Arrow keys call turnLeft, turnRight, playJump and playDown. Other keys release skills,
		/// show popups or spawn fly items, and Space toggles Time.timeScale between 0 and 1.
		/// </summary>
		private void KeyboardSupport ()
		{
				if (Input.GetKeyDown (KeyCode.LeftArrow)) { 
						heroMoveController.turnLeft ();

				}
				
				if (Input.GetKeyDown (KeyCode.RightArrow)) { 
						heroMoveController.turnRight ();

				}
				
				if (Input.GetKeyDown (KeyCode.UpArrow)) { 
						heroMoveController.playJump ();
				}
				
				if (Input.GetKeyDown (KeyCode.DownArrow)) { 
						heroMoveController.playDown ();

				}
				if (Input.GetKeyDown (KeyCode.E)) {
						heroController.ReleaseSkill (GameAssetPool.MangetSkillId);
				}
				if (Input.GetKeyDown (KeyCode.L)) {
						PopViewGamePlayControl.getInstance ().ShowLiBao (LiBaoZhuFuEnum.CunZhangZhuFu);
				}
				if (Input.GetKeyDown (KeyCode.Q)) {
						heroController.ReleaseSkill (GameAssetPool.ColckWorkSkillId);

				}
				if (Input.GetKeyDown (KeyCode.W)) {
						heroController.ReleaseSkill (GameAssetPool.ShieldSkillId);
				}
				if (Input.GetKeyDown (KeyCode.R)) {
						heroController.ReleaseSkill (GameAssetPool.DoubleGoldCoinSkillId);
				}
				if (Input.GetKeyDown (KeyCode.T)) {
						heroController.ReleaseSkill (GameAssetPool.CakeSkillId);

				}
				if (Input.GetKeyDown (KeyCode.G)) {
						heroMoveController.NotifyMoveCamera (RunPositions.air);
						PlayerSession.getInstance ().IsGetWing = true;
						heroController.ReleaseSkill (GameAssetPool.WingSkillId);
				}

				if (Input.GetKeyDown (KeyCode.Z)) {
						heroController.ReleaseSkill (GameAssetPool.WoNiuSkillId);
				}

				if (Input.GetKeyDown (KeyCode.K)) {
						PlayerSession.getInstance ().heroController.OnHeroMustWithHurt (100);
				}
				if (Input.GetKeyDown (KeyCode.P)) {
						heroController.ReleaseSkill (GameAssetPool.PaperAirplaneSkillId);
				}
				// The first press pauses by zeroing Time.timeScale and stopping the timer; the
				// second press restores the scale.
				if (Input.GetKeyDown (KeyCode.Space)) {
						if (!isPause) {
								Time.timeScale = 0;
								isPause = true;
								gameTime.Stop ();

						} else {
								Time.timeScale = 1;
								isPause = false;
						}
				}
				if (Input.GetKeyDown (KeyCode.N)) {
						Item3DFlyController.GetInstance ().Fly3DItemByType (TiaoZiType.jinBi);
				}

				if (Input.GetKeyDown (KeyCode.M)) {

						Item3DFlyController.GetInstance ().Fly3DItemByType (TiaoZiType.yinBi);
				}

				if (Input.GetKeyDown (KeyCode.S)) {
						if (PlayerSession.getInstance ().heroController.gameType == GameTypeEnum.Boss) {
								DaoDanShotingController.GetInstance ().ShowDaoDan (true);
								DaoDanShotingController.GetInstance ().ShowDaoDan (false);
						}
				}
		}

		private void DisplayPausePanel (bool focusStatus)
		{
				// Acts only while the UI panel is shown. Clearing IsShowUIPanel blocks a second
				// pause and makes ApplyTick drop ticks until the flag is set again.
				if (PlayerSession.getInstance ().IsShowUIPanel && focusStatus) {
						Time.timeScale = 0;
						main.GamePause (true);
						PlayerSession.getInstance ().IsShowUIPanel = false;
						PopViewGamePlayControl.getInstance ().ShowEveryDayDutyPop ();
				}
		}

		void OnApplicationFocus (bool focusStatus)
		{
				// Passes the focus flag straight through, so the pause panel opens when the app
				// regains focus (true); losing focus does nothing here.
				if (Application.platform == RuntimePlatform.Android) {
						DisplayPausePanel (focusStatus);
				}
		}

		void OnApplicationQuit ()
		{
				if (Application.platform == RuntimePlatform.Android) {
						PlayerSession.getInstance ().ResetSessionData ();
				}
		}

		public void HandleControls ()
		{
				// Only the first touch is read, and a new swipe record starts at TouchPhase.Began.
				if (!_paused && Input.touchCount > 0) {
						Touch touch = Input.touches [0];

						if (touch.phase == TouchPhase.Began) {
								currentSwipe = new MySwipe ();
								currentSwipe.start = touch.position;
								currentSwipe.startTime = Time.time;
						}

						// The drag is tested on every move. Once it yields a direction the record
						// is cleared, so one drag triggers one action, while a drag that is still
						// too short is kept and tested again as it grows.
						if (touch.phase == TouchPhase.Moved || touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled) {
								if (currentSwipe != null) {
										currentSwipe.endTime = Time.time;
										currentSwipe.end = touch.position;
										SwipeDir gestureDir = AnalyzeSwipe (currentSwipe);
										if (gestureDir != SwipeDir.None) {
												HandleSwipe (gestureDir);
												currentSwipe = null;
										}
								}
						}
						if (touch.phase == TouchPhase.Ended) {
								if (currentSwipe != null) {
										currentSwipe.endTime = Time.time;
										currentSwipe.end = touch.position;
										AnalyzeSwipe (currentSwipe);
								}
						}
				}
		}
		
		private SwipeDir AnalyzeSwipe (MySwipe swipe)
		{
				// Both ends are projected 2 units in front of the camera, and ends less than 0.1
				// world units apart count as a tap rather than a swipe.
				Vector3 a = Camera.main.ScreenToWorldPoint (new Vector3 (swipe.start.x, swipe.start.y, 2f));
				Vector3 b = Camera.main.ScreenToWorldPoint (new Vector3 (swipe.end.x, swipe.end.y, 2f));

				if (Vector3.Distance (b, a) < 0.1f) {
						return SwipeDir.None;
				}
				
				// Get direction of swipe by comparing with cardinals
				Vector3 swipeDir = swipe.end - swipe.start;
				// The direction comes from the screen-space delta: the axis with the largest
				// positive dot product wins, and on a tie the earlier test keeps it. Example: a
				// delta of (30, -80) scores Down 80 against Right 30, while (50, 50) stays Up
				// because Right's 50 is not greater.
				SwipeDir gestureDir = SwipeDir.None;
				float temp = 0, result;
				
				result = Vector3.Dot (swipeDir, Vector3.up);
				if (result > temp) {
						temp = result;
						gestureDir = SwipeDir.Up;
				}
				
				result = Vector3.Dot (swipeDir, (- Vector3.up));
				if (result > temp) {
						temp = result;
						gestureDir = SwipeDir.Down;
				}
				
				result = Vector3.Dot (swipeDir, -Vector3.right);
				if (result > temp) {
						temp = result;
						gestureDir = SwipeDir.Left;
				}
				
				result = Vector3.Dot (swipeDir, Vector3.right);
				if (result > temp) {
						temp = result;
						gestureDir = SwipeDir.Right;
				}
				
				return gestureDir;
		}
	
		
		/// <summary>
		/// During the guide, a swipe closes that direction's guide arrow and moves the hero only if
		/// IsGuideThrough is set. The flag is then cleared, so each permission allows one move;
		/// outside the guide the move happens directly.
		/// </summary>
		private void HandleSwipe (SwipeDir gesture)
		{
				if (gesture == SwipeDir.Left) {
						if(PlayerSession.getInstance().IsGuide)
						{
								GamePlayPanelController.getInstance().CloseGuide(ArrowDirection.left);
								if(PlayerSession.getInstance().IsGuideThrough)
								{
									heroMoveController.turnLeft ();
									PlayerSession.getInstance().IsGuideThrough = false;
								}
						}
						else
						{
							heroMoveController.turnLeft ();
						}
				}
		
				if (gesture == SwipeDir.Right) {
						if(PlayerSession.getInstance().IsGuide)
						{
								GamePlayPanelController.getInstance().CloseGuide(ArrowDirection.right);
								if(PlayerSession.getInstance().IsGuideThrough)
								{
									heroMoveController.turnRight ();
									PlayerSession.getInstance().IsGuideThrough = false;
								}
						}
						else
						{
							heroMoveController.turnRight ();
						}
				}
		
				if (gesture == SwipeDir.Up) {
						if(PlayerSession.getInstance().IsGuide)
						{
								GamePlayPanelController.getInstance().CloseGuide(ArrowDirection.up);
								if(PlayerSession.getInstance().IsGuideThrough)
								{
									heroMoveController.playJump ();
									PlayerSession.getInstance().IsGuideThrough = false;
								}
						}
						else
						{
							heroMoveController.playJump ();
						}
				}
		
				if (gesture == SwipeDir.Down) {
						if(PlayerSession.getInstance().IsGuide)
						{
								GamePlayPanelController.getInstance().CloseGuide(ArrowDirection.down);
								if(PlayerSession.getInstance().IsGuideThrough)
								{
									heroMoveController.playDown ();
									PlayerSession.getInstance().IsGuideThrough = false;
								}
						}
						else
						{
							heroMoveController.playDown ();
						}
				}
		}
}
