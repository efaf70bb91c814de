/*
 * Fills a collection bar from 0 to 1. Distance driven adds progress each frame, and ammo gains can
 * add to it directly. Spending drains it through useCollect. addProgress and addAmmoProgress act
 * only while the component is enabled and the bar is not full. UI refreshes are throttled by
 * timeRegulator.
 */
using UnityEngine;

/// <summary>
/// 管理收集柱过程，收集柱本身值只区分为两种 使用前收集，整个过程需要确保收集满收集柱
/// 收集柱累积指标
/// 
/// 1. 行驶距离
/// 2. 吃僵尸
/// 
/// enabled状态在地图开始，地图结束，或者是汽车倾覆状态下。
/// </summary>
public class H_Collector : MonoInstance<H_Collector>
{
	#region 收集柱计算参数	
	public int totalKilledZombieCount ;	
	public float progress;

	/// <summary>
	/// Start sets the period to 0.1 seconds on low quality and 0.03 seconds otherwise.
	/// </summary>
	public Regulator timeRegulator = new Regulator(0.1f);
	/// <summary>
	/// At 0.001 per unit of movement, about 1000 units of deltaMove fill the bar from empty.
	/// </summary>
	public float distanceFactor = 0.001f;
	public float attackZombieFactor = 0.2f;
	public float bonusZombieFactor = 0.1f;
	#endregion	

	public bool isProgressFull;
	                
	/// <summary>
	/// 击杀僵尸
	/// </summary>
	/// <param name="zombie"></param>
	public void onZombieDie(H_Zombie zombie){
		totalKilledZombieCount ++;		
		H_UIPlaying.instance.refreshKilledZombie(totalKilledZombieCount);
	}
    
	/// <summary>
	/// A full reset. It also clears the kill count and enables the component again.
	/// </summary>
	public void reset(){		
		isProgressFull = false;
		progress = 0f;	
		totalKilledZombieCount = 0;	
		H_UIPlaying.instance.refreshKilledZombie(totalKilledZombieCount);	
		H_UIPlaying.instance.refreshCollectProgress(progress);
        enabled = true;
	}
	
	/// <summary>
	/// Clears only the bar and its flash, and leaves enabled and the kill count unchanged.
	/// </summary>
	public void resetProgress(){
		isProgressFull = false;
		progress = 0f;	
		H_UIPlaying.instance.refreshCollectProgress(progress);
		H_UIPlaying.instance.stopFlashProgress();	
	}
	
	void Start(){
		H_UIPlaying.instance.refreshKilledZombie(totalKilledZombieCount);
		H_UIPlaying.instance.refreshCollectProgress(progress);

        if (GameQuality.qualityLevel == QualityLevel.LOW )
        {
            timeRegulator.setTimePeriod(0.1f);
        }
        else
        {
            timeRegulator.setTimePeriod(0.03f);
        }
	}
	
	void Update(){
		if(isProgressFull == false){
			addProgress(MonoInstance<H_Taximeter>.instance.deltaMove * distanceFactor);
			if(timeRegulator.isReady(Time.deltaTime)){
				H_UIPlaying.instance.refreshCollectProgress(progress);
			}
		}
	}
	
	public void addProgress(float deltaProgress){
        // Ignored while disabled, while full or while the game is paused. Reaching 1 clamps the
        // bar, marks it full and starts the flash.
        if (enabled && isProgressFull == false && MonoInstance<H_GameStateController>.instance.isPauseGameProgress == false)
        {
            progress += deltaProgress;

            if (progress >= 1)
            {
                progress = 1;
                isProgressFull = true;
                H_UIPlaying.instance.refreshCollectProgress(progress);
                H_UIPlaying.instance.startFlashProgress();
            }
        }
	}

    //增加子弹数的进度条
    public void addAmmoProgress(float deltaProgress)
    {
        // Ignores pause and the full flag, but still clamps at 1. The flash starts only on the
        // change from not full to full.
        if (enabled)
        {
            progress += deltaProgress;

            if (progress >= 1)
            {
                progress = 1;

                if (isProgressFull == false)
                {
                    H_UIPlaying.instance.refreshCollectProgress(progress);
                    H_UIPlaying.instance.startFlashProgress();
                }
                isProgressFull = true;
            }
            else
            {
                H_UIPlaying.instance.refreshCollectProgress(progress);
            }
        }
    }
	
	public bool useCollect(float deltaProgress){
		bool isFinished = false;
		progress -= deltaProgress;		
		// Returns true only when the bar is drained below 0. An exact 0 does not count as
		// finished, and the full flag stays set until then.
		if(progress < 0){
			progress = 0;
			isProgressFull = false;
            isFinished = true;
		}		
		H_UIPlaying.instance.refreshCollectProgress(progress);
        return isFinished;
	}
}
