/*
 * Picks random x positions for spawned objects from road blocks on the H_RoadBlockCreator
 * usingList. getOneSideRandomXPos picks from one half of a block's spare-ground range.
 * getRandomXPos uses the block containing z when there is one. Otherwise it blends neighbouring
 * blocks' ranges, or a default of -8 to 8, across the gap before, between or after the blocks, and
 * scales the result by RANGE_SCALE.
 */
using System;
using UnityEngine;

/// <summary>
/// ! 地面僵尸只能生成在路左右边界，稍靠近路边，所以是road blcok的倍数再向两边边距5~10.
/// ! 
/// </summary>
public class H_CreatePosHelper
{
    public const float BONUS_BOX_CREATE_ZPOS = 200;

    /// <summary>
    /// 多少单位宽度，
    /// 
    /// 也是向两边延伸的一个值，其比8大的值是为了bounds保证scale相关操作和场景中红灯笼创建后-70之内可以和boundscheck碰撞检测使用到的。
    /// 
    /// 如果一个大于八的灯笼放在场景中，那种车应该被筛选出这个结果，那么需要检查是否含有人车 red light的碰撞处理即可。
    /// </summary>
    public  const float ONE_SIDE_OFFSET = 11;
    
    public const float RANGE_SCALE = 0.8f;

    public  const float ROAD_BLOCK_CREATE_ZPOS = 200;

    /// <summary>
    /// 道路的宽度
    /// 
    /// </summary>
    public const float ROAD_SIDE = 8;
    
    public const float ZOMBIE_CREATE_ZPOS = 150;
    
    /// <summary>
    /// 获取单边的范围的结果，先确保具有范围差备
    /// </summary>
    /// <param name="zPos"></param>
    /// <param name="isLeft"></param>
    /// <returns></returns>
    public static float getOneSideRandomXPos(float zPos, bool isLeft)
    {
        // Takes the first block in list order whose isZposIn accepts zPos.
        H_RoadBlock roadBlock = null;

        // 如果道路目前还没有生成，那么直接先直接开始执行游戏代码            
        foreach (var overlapBlock in MonoInstance<H_RoadBlockCreator>.instance.usingList)
        {
            if (overlapBlock.isZposIn(zPos))
            {
                roadBlock = overlapBlock;
                break;
            }
        }
        // With no covering block, the result is fixed at ±ONE_SIDE_OFFSET, so -11 or 11.
        if (roadBlock == null)
        {

            if (isLeft)
            {
                return -ONE_SIDE_OFFSET;
            }
            else
            {
                return ONE_SIDE_OFFSET;
            }
        }

        // Picks a spare-ground range at random. The left side takes x from range.x up to the
        // midpoint and the right side from the midpoint up to range.y, so (-6, 6) gives [-6, 0] or
        // [0, 6].
        int xIndex = UnityEngine.Random.Range(0, roadBlock.xRectSpareGroundList.Length);

        Vector2 scaledXRange = roadBlock.xRectSpareGroundList[xIndex];

        if (isLeft)
        {
            return UnityEngine.Random.Range(scaledXRange.x, (scaledXRange.x + scaledXRange.y) * 0.5f);
        }
        else
        {
            return UnityEngine.Random.Range((scaledXRange.x + scaledXRange.y) * 0.5f, scaledXRange.y);
        }
    }
    
   
    
    /// <summary>
    /// 该方法可以当大于八的障碍物添加到道路上以后，也能计算出道路的关系后得出比较优秀的结果。
    /// 当前该方法是一个调整函数，可以调整大于八的物体置入道路后的z轴范围的插值关系。
    /// </summary>
    /// <returns></returns>
    public static float getRandomXPos(float zPos)
    {
        // 如果道路目前还没有生成，那么直接先直接开始执行游戏代码
        if (MonoInstance<H_RoadBlockCreator>.instance.usingList.Count == 0)
        {
            // With no blocks at all, the result is uniform over -8 to 8.
            return UnityEngine.Random.Range(-8f, 8f);
        }        
        
        H_RoadBlock overlapRoadBlock = null;
        foreach (var overlapBlock in MonoInstance<H_RoadBlockCreator>.instance.usingList)
        {
            if (overlapBlock.isZposIn(zPos))
            {
                overlapRoadBlock = overlapBlock;
                break;
            }   
        }

        // A covering block uses its own randomXRectIndex range instead of a random index.
        if (overlapRoadBlock != null)
        {
            Vector2 spareRange = MathHelper.scaleRange(
                overlapRoadBlock.xRectSpareGroundList[overlapRoadBlock.randomXRectIndex], RANGE_SCALE);
            return UnityEngine.Random.Range(spareRange.x, spareRange.y);
        }

        // This index is the first block in list order whose getZpos exceeds zPos. It stays -1 if
        // none does.
        int overlapIndex = -1;
        foreach (var nextBlock in MonoInstance<H_RoadBlockCreator>.instance.usingList)
        {
            if (nextBlock.getZpos() > zPos)
            {
                overlapIndex = MonoInstance<H_RoadBlockCreator>.instance.usingList.IndexOf(nextBlock);
                break;
            }
        }
              
        Vector2 zRange;
        Vector2 topLeftRange;
        Vector2 topRightRange;
        switch (overlapIndex)
        {
            // No block lies ahead, so the range blends from the last block's range to -8..8 over
            // the 50 units after that block's upper z bound. Past that, the default is used.
            case -1:
                 //当插值很小的时候有可能发生闪烁现象。
                H_RoadBlock lastBlock = MonoInstance<H_RoadBlockCreator>.instance.usingList[MonoInstance<H_RoadBlockCreator>.instance.usingList.Count - 1];
                   
                float zMaxExpand = lastBlock.getZmimMaxPos().y + 50;
                if (zPos > (zMaxExpand))
                {
                    return UnityEngine.Random.Range(-8f, 8f);
                }

                zRange = (new Vector2(lastBlock.getZmimMaxPos().y, zMaxExpand));
                topLeftRange = lastBlock.xRectSpareGroundList[lastBlock.randomXRectIndex];

                topRightRange = new Vector2(-8, 8);
                break;
            // The first block lies ahead, so the range blends from -8..8 to that block's range
            // over the 50 units before its lower z bound.
            case 0:
                H_RoadBlock firstBlock = MonoInstance<H_RoadBlockCreator>.instance.usingList[0];
                float zMinExpand =  firstBlock.getZmimMaxPos().x - 50;
                if (zPos < zMinExpand)
                {
                    return UnityEngine.Random.Range(-8f, 8f);
                }
               
                zRange = (new Vector2(zMinExpand, firstBlock.getZmimMaxPos().x));
                topLeftRange = new Vector2(-8, 8);
                topRightRange = firstBlock.xRectSpareGroundList[firstBlock.randomXRectIndex];
                break;
            // Between two blocks, the range blends from the previous block's range to the next
            // block's range across the gap.
            default:

                H_RoadBlock block = MonoInstance<H_RoadBlockCreator>.instance.usingList[overlapIndex];
                H_RoadBlock prevblock = MonoInstance<H_RoadBlockCreator>.instance.usingList[overlapIndex - 1];
                zRange = new Vector2(prevblock.getZmimMaxPos().y, block.getZmimMaxPos().x);
                topLeftRange = prevblock.xRectSpareGroundList[prevblock.randomXRectIndex];
                topRightRange = block.xRectSpareGroundList[block.randomXRectIndex];
                break;
        }

        // t is clamped to [0, 1]. For example, with a gap from 100 to 140 and zPos 120, t = 0.5,
        // and blending (-6, 2) with (-2, 6) gives (-4, 4) before RANGE_SCALE is applied.
        float t = Mathf.Clamp01((zPos - zRange.x) / (zRange.y - zRange.x));
        Vector2 xRange = MathHelper.scaleRange(Vector2.Lerp(topLeftRange, topRightRange, t), RANGE_SCALE);

        return UnityEngine.Random.Range(xRange.x, xRange.y);
    }
}
