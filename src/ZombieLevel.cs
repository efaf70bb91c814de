/*
 * Runs the wave schedule for a level. Update counts time while readyToStartWave is set, and once
 * the wave's delay has passed it starts the next wave on ZombieWave and clears the flag. onWaveEnd
 * advances waveIndex, sets the flag again and updates the wave counter, or ends the game after the
 * last scripted wave. In endless mode, waves come from a 2D preset table: the row (stage) is
 * picked through a shuffled order, and the column is waveIndex modulo the row length. A new stage
 * is announced after the last column. Level data is fetched from GameStateController on every
 * access.
 */
using UnityEngine;

public class ZombieLevel : MonoInstance<ZombieLevel>
{
		
		public int waveIndex = 0;
		public bool readyToStartWave = false;
		public float timeFlag=0f;

		public float timeStartWave = 0f;
		
		private bool[] zombieClearTag = new bool[4] { false, false, false, false };
		
		public bool isFinnalWave = false;
		
		private int[] randomStageList;
		
		// endless mode
		private float endlessWaveDelayTime = 3f;
		
		public  bool checkIsOver ()
		{
				// True only once every scripted wave has started and the current wave has no
				// zombies left.
				return waveIndex >= levelData.waveDataList.Length && MonoInstance<ZombieWave>.instance.currentWaveAmounts <= 0;
		}
		
		public  void onWaveEnd ()
		{
				bool needShowEnd = true;
				endlessWaveDelayTime = 3f;
				
				if (MonoInstance<GameStateController>.instance.isEndless) {
						// The number of columns in the preset table, i.e. waves per stage.
						int stageWave = ZombieData.endless_presetWaveList.GetLength (1);
						if (GameController.isLog)
								Debug.Log ("stageWaveCount:" + stageWave);
						// With 4 waves per stage, waves 3, 7, 11 and so on end a stage; this check
						// runs before waveIndex is incremented.
						if (waveIndex % stageWave == stageWave - 1) {
								// Reshuffles the stage order when the finishing stage is last in
								// it; with 3 stages this happens at endlessStage 2, 5, 8 and so
								// on.
								if (MonoInstance<GameStateController>.instance.endlessStage % randomStageList.Length == randomStageList.Length - 1) {
										randomStageList = MathHelper.getRandomNoRepeatNums (ZombieData.endless_presetWaveList.GetLength (0));
								}
								MonoInstance<GameStateController>.instance.endlessStage++;
								if (GameController.isLog)
										Debug.Log ("new stage");
								MonoInstance<GameStateController>.instance.startNewStage ();
								MonoInstance<InfoHintController>.instance.showStageEnd ();
								needShowEnd = false;
								endlessWaveDelayTime = 5f;
						}
				}
				waveIndex++;
				if (MonoInstance<GameStateController>.instance.isEndless) {
						readyToStartWave = true;
						if (needShowEnd)
								MonoInstance<InfoHintController>.instance.showWaveEnd ();
						// The displayed wave number is one-based.
						UIPlaying.instance.updateWaves (waveIndex + 1);
				} else {
						// Once waveIndex passes the last scripted wave, the game ends as a win;
						// the hasOver guard keeps onGameOver from firing twice.
						if (waveIndex >= levelData.waveDataList.Length) {
								// game over
								if (!MonoInstance<GameStateController>.instance.hasOver)
										MonoInstance<GameStateController>.instance.onGameOver (true);
						} else {
								readyToStartWave = true;
								if (needShowEnd)
										MonoInstance<InfoHintController>.instance.showWaveEnd ();
								UIPlaying.instance.updateWaves (waveIndex + 1, levelData.waveDataList.Length);
						}
				}
				if (GameController.isLog)
						Debug.Log ("onWaveEnd");
		}
		

		public  void reset ()
		{
				waveIndex = 0;
				readyToStartWave = false;
				timeFlag = 0f;
				timeStartWave = 0f;
				// Stops ZombieWave creation and resets every creator; endlessStage and
				// randomStageList are not touched.
				MonoInstance<ZombieWave>.instance.isCreating = false;
				foreach (ZombieCreator creator in MonoInstance<ZombieWave>.instance.creatorList) {
						creator.reset ();
				}
				if (MonoInstance<GameStateController>.instance.isEndless) {
						UIPlaying.instance.updateWaves (waveIndex + 1);
				} else {
						UIPlaying.instance.updateWaves (waveIndex + 1, levelData.waveDataList.Length);
				}
				isFinnalWave = false;
		}

		// Use this for initialization
		void Start ()
		{
				if (MonoInstance<GameStateController>.instance.isEndless) {
						// randomStageList is built only in endless mode, which is the only path
						// that reads it.
						randomStageList = MathHelper.getRandomNoRepeatNums (ZombieData.endless_presetWaveList.GetLength (0));
						UIPlaying.instance.updateWaves (waveIndex + 1);
				} else {
						UIPlaying.instance.updateWaves (waveIndex + 1, levelData.waveDataList.Length);
				}
		}
	
		public  void startLevel ()
		{
				readyToStartWave = true;
				for (int i=0; i<zombieClearTag.Length; i++) {
						zombieClearTag [i] = false;
				}
		}
		
		// Update is called once per frame
		void Update ()
		{
				if (MonoInstance<GameStateController>.instance.isPauseCreateZombie || MonoInstance<GameStateController>.instance.hasOver) {//进入游戏暂停状态 or game over
						return;
				}
			
				// Measures time since the current wave started and is zeroed whenever a wave
				// starts.
				timeStartWave += Time.deltaTime;
				if (readyToStartWave) {//为下一波怪物做准备

						if (MonoInstance<GameStateController>.instance.isEndless) {//endless mode
								// timeFlag grows only while it is at or below the delay, so the
								// wave starts on the first frame that exceeds it.
								if (timeFlag > endlessWaveDelayTime) {
										int current_stage = randomStageList [MonoInstance<GameStateController>.instance.endlessStage
												% randomStageList.Length];
										int currentWave = waveIndex % (ZombieData.endless_presetWaveList.GetLength (1));
										MonoInstance<ZombieWave>.instance.startWave (ZombieData.endless_presetWaveList [current_stage, currentWave]);
										readyToStartWave = false;
										timeFlag = 0f;
										timeStartWave = 0f;
								} else {
										timeFlag += Time.deltaTime;
								}
						} else {
								// The clamp keeps the index in range; with 3 start times,
								// waveIndex 5 uses index 2.
								if (timeFlag > levelData.waveStartTimeList [Mathf.Clamp (waveIndex, 0, levelData.waveStartTimeList.Length - 1)]) {
										// Marked when the last scripted wave starts.
										if (waveIndex >= levelData.waveDataList.Length - 1)
												isFinnalWave = true;	//终极波
										MonoInstance<ZombieWave>.instance.startWave (levelData.waveDataList [Mathf.Clamp (waveIndex, 0, levelData.waveDataList.Length - 1)]);	
										readyToStartWave = false;
										timeFlag = 0f;
										timeStartWave = 0f;
								} else {
										timeFlag += Time.deltaTime;
								}
								
						}			
				}
				
		}
	
		
		
		public ZombieLevelData levelData {
				get {
						return MonoInstance<GameStateController>.instance.levelData;
				}
		}

}
