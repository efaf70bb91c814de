/*
 * Assigns zombies to slots around the car and decides who holds each slot. calcNewPos hands out
 * slot indices from shuffled lists, cycling through them, and turns the index into a position
 * factor. canOccupyPos records each zombie in an 11-entry occupancy array, where a large zombie
 * covers two small slots. onQuitPos clears only the entries the leaving zombie still holds. A
 * small zombie that loses its slot is set to self-explode through willGiveUpOccupy. The shuffled
 * lists are filled in Start; before that they hold only zeros.
 */
using UnityEngine;
using System;

public class ZombieInCarPosHelper : MonoBehaviour
{ 
		
		public const int MAX_IN_CAR_AMOUNTS_L1 = 11;
		/// <summary>
		/// One large-type slot spans two small slots, so 6 large slots cover the 11 small ones, and
		/// the last covers only one.
		/// </summary>
		public const int MAX_IN_CAR_AMOUNTS_L2_3 = 6;//是L1的 1/2
		public CarDirection carDirection;
		public int currentPosIndex;
		public float currentPosFactor;
		private int createdIndex_L1 = 0;
		private int createdIndex_L2_3 = 0;
		
		/// <summary>
		/// Indexed by small-slot index; a large zombie appears in up to two entries.
		/// </summary>
		private Zombie[] inCarZombieList = new Zombie[MAX_IN_CAR_AMOUNTS_L1];
		private int[] randomIndexList_L1 = new int[MAX_IN_CAR_AMOUNTS_L1];
		private int[] randomIndexList_L2_3 = new int[MAX_IN_CAR_AMOUNTS_L2_3];
		
		

		/// <summary>
		// 计算一个新的Pos,存储在index与factor中
		/// </summary>
		/// <param name='type'>
		/// Type.
		/// </param>
		public void calcNewPos( ObjectType type )
		{
				
				if (type == ObjectType.ZOMBIE_L1) {
						currentPosIndex = randomIndexList_L1 [createdIndex_L1];
						// Example: index 5 gives 5/11 ≈ 0.455; the factor ranges from 0 to 10/11.
						currentPosFactor = currentPosIndex / ((float)MAX_IN_CAR_AMOUNTS_L1);
						// Wraps to the start after the last entry, so the same shuffled order
						// repeats every 11 calls.
						if (createdIndex_L1 >= randomIndexList_L1.Length - 1) {
								createdIndex_L1 = 0;
						} else {
								createdIndex_L1++;
						}
								
				} else {
						currentPosIndex = randomIndexList_L2_3 [createdIndex_L2_3];
						// Centres a large zombie across its two small slots: index 2 gives 4.5/11
						// ≈ 0.409, and index 5 gives 10.5/11 ≈ 0.955.
						currentPosFactor = (currentPosIndex*2+0.5f) / MAX_IN_CAR_AMOUNTS_L1;
						if (createdIndex_L2_3 >= randomIndexList_L2_3.Length - 1) {
								createdIndex_L2_3 = 0;
						} else {
								createdIndex_L2_3++;
						}
				}
		}
		
		public  bool canOccupyPos (Zombie zombie)
		{
				if (zombie.type == ObjectType.ZOMBIE_L1) {//L1可能会给别人让位
						if (inCarZombieList [zombie.inCarPosIndex] == null) {
								inCarZombieList [zombie.inCarPosIndex] = zombie;
								zombie.isOccupyCarPos = true;
								
								return true;
						} else {
								// The slot is taken, so the newcomer wins only if the holder is a
								// small zombie; that holder is flagged to explode and loses its
								// occupied flag.
								bool happened = willGiveUpOccupy (inCarZombieList [zombie.inCarPosIndex], zombie);
								if (happened) {
										inCarZombieList [zombie.inCarPosIndex].isOccupyCarPos = false;
										inCarZombieList [zombie.inCarPosIndex] = zombie;
										zombie.isOccupyCarPos = true;
								}
								return happened;
						}
						
						
				} else {//只要放上去，非l1永远不让位
						// A large zombie always takes its slots; any small holder found there is
						// sent to self-explode and its flag is cleared.
						int[] index = L2_3_IndexTo_L1 (zombie.inCarPosIndex);
						for (int i=0; i<index.Length; i++) {
								if (inCarZombieList [index [i]] != null && willGiveUpOccupy (inCarZombieList [index [i]], zombie)) {
										inCarZombieList [index [i]].isOccupyCarPos = false;
								}
								inCarZombieList [index [i]] = zombie;
						}
						return true;
				}
				
		}
		
		/// <summary>
		/// l2,3 由于是l1的两倍大小所以得占2个pos
		/// </summary>
		/// <returns>
		/// The to I ndex.
		/// </returns>
		/// <param name='indexL2_3'>
		/// Index l2_3.
		/// </param>
		private  int[] L2_3_IndexTo_L1 (int indexL2_3)
		{
				// Index 5 maps only to slot 10, because 5*2+1 = 11 would be past the end of the
				// 11-entry array.
				if (indexL2_3 == 5) {
						// l2,3 由于是l1的两倍大小，index = 5 时只占1个位置
						return new int[]{indexL2_3 * 2};
				} else {
						return new int[]{indexL2_3 * 2, indexL2_3 * 2 + 1};
				}
		}
		
		public void onQuitPos (Zombie zombie)
		{
				if (zombie.type == ObjectType.ZOMBIE_L1) {
						// Checks identity so that a displaced zombie does not clear the zombie
						// that replaced it.
						if (inCarZombieList [zombie.inCarPosIndex] == zombie) {
								inCarZombieList [zombie.inCarPosIndex] = null;
						}					
				} else {
						int[] index = L2_3_IndexTo_L1 (zombie.inCarPosIndex);
						for (int i=0; i<index.Length; i++) {
								if (inCarZombieList [index [i]] == zombie) {
										inCarZombieList [index [i]] = null;
								}
						}
				}
		}
		
		/// <summary>
		/// Clears occupancy only; the shuffled lists and their cursors keep their positions.
		/// </summary>
		public void reset ()
		{
				for (int i=0; i<inCarZombieList.Length; i++) {
						inCarZombieList [i] = null;
				}
		}

		// Use this for initialization
		void Start ()
		{
				MathHelper.getRandomNoRepeatNums (randomIndexList_L1);
				MathHelper.getRandomNoRepeatNums (randomIndexList_L2_3);
		}
		
		/// <summary>
		/// 用新怪物碰撞老怪物的态度
		/// </summary>
		/// <returns>
		/// The give up occupy.
		/// </returns>
		/// <param name='oldZ'>
		/// 老怪物,可能会引爆自己
		/// </param>
		/// <param name='newZ'>
		/// New z.
		/// </param>
		private  bool willGiveUpOccupy (Zombie oldZ, Zombie newZ)
		{
				// Large holders never yield, while small holders always do; startSelfExplode is
				// called only the first time.
				if (oldZ.type != ObjectType.ZOMBIE_L1) {
						return false;//非l1不让位
				}
				if (!oldZ.willSelfExplode) {
						oldZ.willSelfExplode = true;
						oldZ.startSelfExplode();
				}
				return true;
		}
		

}
