/*
 * Static helpers for Unity game code: camera clip-plane sizing, direction and rotation math on 2D
 * vectors and on the XZ plane of 3D vectors, and lead-aim interception. It also covers probability
 * rolls, shuffles, tolerance comparisons, layer masks and small vector/color setters. Every member
 * is static and the only shared state is the read-only curve table, so methods can be called in
 * any order. The 3D overloads ignore y and map (x, z) to 2D (x, y), matching vector2To3 and
 * vector3To2.
 */
using UnityEngine;
using System;

public class MathHelper
{
    /// <summary>
    /// Table size: 60 steps plus one so both ends, 0 and 1 of the input range, have an entry.
    /// </summary>
    private const int halfSinDataCount = 60+1;
    /// <summary>
    /// The 61 samples start at 0, peak at exactly 1 at index 30 and fall back to 0 at index 60;
    /// getHalfSinValue reads them without interpolation.
    /// </summary>
    private static float[] halfSinData = new float[halfSinDataCount] {
		0f, 0.03440741f, 0.07081482f, 0.109f, 0.1487408f, 0.1898148f, 0.232f, 0.2750741f, 0.3188148f, 0.363f, 0.4074074f, 0.4518148f, 0.496f, 0.5397407f, 0.5828148f, 0.625f, 0.6660741f, 0.7058148f, 0.744f, 0.7804074f, 0.8148148f, 0.847f,
		0.8767408f, 0.9038148f, 0.928f, 0.9490741f, 0.9668148f, 0.981f, 0.9914074f, 0.9978148f, 1f, 0.9978148f, 0.9914074f, 0.981f, 0.9668148f, 0.9490741f, 0.928f, 0.9038148f, 0.8767408f, 0.8470001f, 0.8148147f, 0.7804074f, 0.744f, 0.7058149f,
		0.666074f, 0.625f, 0.5828149f, 0.5397407f, 0.496f, 0.4518148f, 0.4074075f, 0.3629999f, 0.3188148f, 0.2750741f, 0.2320001f, 0.1898148f, 0.1487407f, 0.109f, 0.07081488f, 0.03440737f, 0f
	};

    /// <summary>
    /// Uses height = 2 * z * tan(fov / 2), where camera.fov is vertical and in degrees, so fov * PI
    /// / 360 is half the angle in radians. Example: fov 90, z 10 gives tan(45°) = 1 and height 20;
    /// with aspect 1.5 the width is 30.
    /// </summary>
    public static void calculateClipPlaneSize(Camera camera, float zPosInCameraSpace, out float clipPlaneHeight, out float clipPlaneWidth)
    {
        clipPlaneHeight = Mathf.Tan(camera.fov * Mathf.PI / 360) * zPosInCameraSpace * 2;
        clipPlaneWidth = clipPlaneHeight * camera.aspect;
    }

    /// <summary>
    /// Turns the direction 90° clockwise by mapping (x, y) to (y, -x), e.g. (0, 1) becomes (1, 0).
    /// A zero input yields a zero vector because Unity's normalized returns zero for tiny vectors.
    /// </summary>
    public static Vector2 geDirectionRightNormal(Vector2 direction)
    {
        return new Vector2(direction.y, -direction.x).normalized;
    }

    /// <summary>
    /// XZ-plane version: (x, z) maps to (z, -x) with y forced to 0, so forward (0, 0, 1) gives
    /// right (1, 0, 0).
    /// </summary>
    public static Vector3 geDirectionRightNormal(Vector3 direction)
    {
        return new Vector3(direction.z, 0, -direction.x).normalized;
    }

    /// <summary>
    /// Copies row lineNum (first dimension) into a new array as long as the second dimension;
    /// returns null for a null array or a row index outside 0..rows-1.
    /// </summary>
    public static T[] get2DArrayLine<T>(T[,] twoDArray, int lineNum)
    {
        if (twoDArray == null || lineNum < 0 || lineNum >= twoDArray.GetLength(0)) return null;

        T[] resultLine = new T[twoDArray.GetLength(1)];
        for (int i = 0; i < resultLine.Length; i++)
        {
            resultLine[i] = twoDArray[lineNum, i];
        }
        return resultLine;
    }

    /// <summary>
    /// Subtracts 360 only once and only above 180, so 270 becomes -90 while 540 becomes 180 and
    /// values below -180 pass through unchanged.
    /// </summary>
    public static float getFixedAngle(float angle)
    {
        //fix the angle to -180~180
        if (angle > 180)
        {
            angle = angle - 360;
        }
        return angle;
    }

    /// <summary>
    /// Scales time onto the 0..60 table index and truncates, e.g. 0.5 gives index 30 and the value
    /// 1. Anything above 59.5 (time above about 0.9917) is snapped to the last entry, 0, so the
    /// curve ends exactly at zero.
    /// </summary>
    public static float getHalfSinValue(float time)   //the max timeFlag is 1.0f
    {
        time *= halfSinDataCount - 1;
        int index = (int)(time);
        if (time > halfSinDataCount - 1 - 0.5f) index = halfSinDataCount - 1;
        return halfSinData[index];
    }

    /// <summary>
    /// 得到目标的击中坐标， 可以假设自己发射出去的弹道轨迹是直线的
    /// </summary>
    /// <returns>The hit position.</returns>
    /// <param name="mePos">My position.</param>
    /// <param name="targetPos">Target position.</param>
    /// <param name="speed_me">自己弹道速度</param>
    /// <param name="velocity_target">目标速度</param>
    public static Vector3 getHitPos(Vector3 mePos, Vector3 targetPos, float speed_me, Vector3 velocity_target)
    {
        // Returned unchanged when the shooter's speed is below 0.1, when no real interception
        // exists, or when the target is effectively stationary.
        Vector3 hitPos = targetPos;

        float speed_target = velocity_target.magnitude;
        if (Mathf.Abs(speed_me) >= 0.1f)  //if we can launch a projectile, then calculate the interception point, else return the orginal hit pos
        {
            if (Mathf.Abs(speed_target) < 0.01f) return targetPos;  //if the target is not moving, return current targetPos;

            // Vector from target to shooter; angle is measured between it and the target's
            // heading, which fixes the triangle shooter, target and hit point.
            Vector3 attckDir = mePos - targetPos;
            Vector3 projectileDir = velocity_target.normalized;
            float angle = Vector3.Angle(attckDir, projectileDir);

            float cA = attckDir.magnitude;

            // With equal speeds the triangle is isosceles, so the distance along the heading is cA
            // / (2 cos angle).
            if (Mathf.Abs(speed_target - speed_me) < 0.01f)
            {
                float shootPathDis = cA / (2 * Mathf.Cos(angle * Mathf.Deg2Rad));
                hitPos = targetPos + shootPathDis * projectileDir;
            }
            else
            {
                // Law of cosines with x the distance the target travels and k = speed_me /
                // speed_target: (k x)^2 = x^2 + cA^2 - 2 x cA cos(angle), rearranged to (1 - k^2)
                // x^2 - 2 cA cos(angle) x + cA^2 = 0. The roots are distances along the heading,
                // not times.
                float a = 1 - Mathf.Pow(speed_me / speed_target, 2);
                float b = -(2 * cA * Mathf.Cos(angle * Mathf.Deg2Rad));
                float c = cA * cA;

                float deltaMinus = b * b - 4 * a * c;
                // Example: shooter at (0,0,10), target at the origin moving (1,0,0), speed_me 2:
                // cA 10, angle 90°, a = -3, b = 0, c = 100, delta 1200, roots -5.77 and 5.77; t =
                // 5.77 gives (5.77,0,0), and the shot covers 11.55 = 2 × 5.77.
                if (deltaMinus >= 0)
                {
                    float deltaSqrt = Mathf.Sqrt(deltaMinus);
                    float t1 = (-b + deltaSqrt) / (2 * a);
                    float t2 = (-b - deltaSqrt) / (2 * a);
                    // Picks the smaller non-negative root, i.e. the earliest interception ahead of
                    // the target; if both roots are negative t keeps the value 1.
                    float t = 1;
                    if (t1 >= 0 && t2 >= 0)
                    {
                        if (t1 <= t2)
                        {
                            t = t1;
                        }
                        else
                        {
                            t = t2;
                        }
                    }
                    else if (t1 >= 0)
                    {
                        t = t1;
                    }
                    else if (t2 >= 0)
                    {
                        t = t2;
                    }
                    hitPos = targetPos + projectileDir * t;
                }
                else
                {
                    Debug.LogError("can't hit");
                }
            }
        }
        return hitPos;
    }

    /// <summary>
    /// 根据层数返回LayerMask
    /// </summary>
    /// <returns>The LayerMask</returns>
    public static LayerMask getLayerMaskByLayerCount(int layerCount)
    {
        // Clamps to the valid layer range 0..31 and returns the single bit for that layer, e.g.
        // layer 8 gives 256.
        layerCount = Mathf.Clamp(layerCount, 0, 31);
        return (LayerMask)Mathf.RoundToInt(Mathf.Pow(2, layerCount)); ;
    }

    /// <summary>
    /// Rolls an integer 0..99 and walks the cumulative percentages (each p[i] rounded to whole
    /// percent). The last entry takes whatever is left, so its own value is never read. Example p =
    /// {0.2, 0.5, 0.3}: thresholds 20 and 70, so a roll of 15 gives 0, 50 gives 1 and 85 gives 2.
    /// An empty array returns -1.
    /// </summary>
    public static int getRandomByProbalility(float[] p)
    {
        int totalNumber = 100;
        int randomValue = UnityEngine.Random.Range(0, totalNumber);
        int count = 0;
        for (int i = 0; i < p.Length - 1; i++)
        { //排除最后一个
            count += Mathf.RoundToInt(p[i] * totalNumber);
            if (randomValue < count)
            {
                return i;
            }
        }
        return p.Length - 1;
    }

    /// <summary>
    /// Counts the true entries, draws r in 0..size-1 (integer Range excludes the max), then returns
    /// the index of the r-th true entry. With no true entry the second loop finds nothing and -1 is
    /// returned.
    /// </summary>
    public static int getRandomIndexByTrue(bool[] l)
    {
        int size = 0;
        for (int i = 0; i < l.Length; i++)
        {
            if (l[i]) size++;
        }

        int r = UnityEngine.Random.Range(0, size);

        int count = 0;
        for (int i = 0; i < l.Length; i++)
        {
            if (l[i])
            {
                if (count == r)
                {
                    return i;
                }
                count++;
            }
        }
        return -1;
    }

    /// <summary>
    /// Fisher-Yates Algorithm: 产生给定数量的无重复随机数数组. 补充：数组里面的值无意义，只用来控制当前数组里面的随机顺序，比如用来控制随机物品掉落！
    /// </summary>
    /// <param name="result">需要随机无重复值的result，用于节省GC（如果不为null并且Length大于0的话)</param>
    public static void getRandomNoRepeatNums(int[] result)
    {
        // Overwrites the caller's array in place so no new array is allocated; null or empty
        // arrays are left untouched.
        if (result != null)
        {
            int n = result.Length;
            if (n > 0)
            {
                for (int i = 0; i < n; i++)
                {
                    result[i] = i;
                }
                // Fisher-Yates from the end: j is drawn from 0..i inclusive, so each of the n!
                // orderings of 0..n-1 is equally likely.
                for (int i = n - 1; i > 0; i--)
                {
                    int j = UnityEngine.Random.Range(0, i + 1);

                    if (j != i)
                    {
                        int randNum = result[i];
                        result[i] = result[j];
                        result[j] = randNum;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Fisher-Yates Algorithm: 产生给定数量的无重复随机数数组. 补充：数组里面的值无意义，只用来控制当前数组里面的随机顺序，比如用来控制随机物品掉落！
    /// </summary>
    public static int[] getRandomNoRepeatNums(int n)
    {
        // Returns null rather than an empty array for zero or negative counts.
        if (n <= 0)
        {
            return null;
        }

        int[] results = new int[n];

        for (int i = 0; i < n; i++)
        {
            results[i] = i;
        }
        for (int i = n - 1; i > 0; i--)
        {
            int j = UnityEngine.Random.Range(0, i + 1);

            if (j != i)
            {
                int randNum = results[i];
                results[i] = results[j];
                results[j] = randNum;
            }
        }

        return results;
    }

    /// <summary>
    /// 取得矩中一个随机的点
    /// </summary>
    /// <param name="rect">矩形</param>
    /// <returns></returns>
    public static Vector2 getRandomPosInRect(Rect rect)
    {
        //0.x、y各随机取一个插值
        float t = UnityEngine.Random.Range(0f, 1f);
        // Float Range is inclusive, so points on the border can be produced; t = 1 gives rect.x
        // and t = 0 gives rect.xMax.
        float s = UnityEngine.Random.Range(0f, 1f);

        //1.对矩形两边分别进行插值
        return new Vector2(rect.x * t + rect.xMax * (1 - t), rect.y * s + rect.yMax * (1 - s));
    }

    public static float getSqrDistance(Vector3 vec1, Vector3 vec2)
    {
        return (vec1 - vec2).sqrMagnitude;
    }

    /// <summary>
    /// True only when other lies strictly on the clockwise side of me; collinear or zero vectors
    /// give false.
    /// </summary>
    public static bool isDirectionAtDirecitonRight(Vector2 me, Vector2 other)
    {
        Vector2 rightDirection = new Vector2(me.y, -me.x);
        return Vector2.Dot(rightDirection, other) > 0;
    }

    /// <summary>
    /// Same test on the XZ plane; y of both vectors is ignored.
    /// </summary>
    public static bool isDirectionAtDirecitonRight(Vector3 me, Vector3 other)
    {
        Vector2 rightDirection = new Vector2(me.z, -me.x);
        return Vector2.Dot(rightDirection, vector3To2(other)) > 0;
    }

    /// <summary>
    /// Absolute tolerance of minFloat; for large magnitudes this behaves like exact equality.
    /// </summary>
    public static bool isFloatEqual(float a, float b)
    { //浮点数相等的定义
        return Mathf.Abs(a - b) < minFloat;
    }

    public static bool isFloatZero(float a)
    {
        return Mathf.Abs(a) < minFloat;
    }

    public static bool isInRect(Rect rect, Vector2 pos)
    {
        return pos.x >= rect.xMin && pos.x <= rect.xMax && pos.y >= rect.yMin && pos.y <= rect.yMax;
    }

    /// <summary>
    /// Treats vecs as a closed polygon and requires pos to be strictly on the right of every edge,
    /// including the closing edge from the last vertex back to the first. The vertices must be
    /// ordered so the interior is on that side, and the test holds for any convex polygon. Points
    /// on an edge return false and an empty array returns true.
    /// </summary>
    public static bool isPosInRectangle(Vector3 pos, Vector3[] vecs)
    {
        for (int i = 0; i < vecs.Length; i++)
        {
            if (i != vecs.Length - 1)
            {
                if (!isDirectionAtDirecitonRight(vecs[i + 1] - vecs[i], pos - vecs[i])) return false;
            }
            else
            {   //最后一条线的情况
                if (!isDirectionAtDirecitonRight(vecs[0] - vecs[i], pos - vecs[i])) return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Rejects null lists and lists whose weights sum below 0.1, which would make
    /// getRandomByProbalility fall through to the last index almost always.
    /// </summary>
    public static bool isProbabilityListAvaliable(float[] p)
    {
        if (p == null) return false;

        float totalWeak = 0;
        for (int i = 0; i < p.Length; i++)
        {
            totalWeak += p[i];
        }
        if (totalWeak < 0.1f) return false;
        return true;
    }

    /// <summary>
    /// Integer roll 0..99 compared to p * 100, e.g. p = 0.3 succeeds on rolls 0..29. p &gt;= 1
    /// always succeeds and p &lt;= 0 never does.
    /// </summary>
    public static bool isProbabilityTrue(float p)
    {
        int totalNumber = 100;
        float randomNum = p * totalNumber;
        return UnityEngine.Random.Range(0, totalNumber) < randomNum;
    }

    /// <summary>
    /// True when other is strictly in the half-space in front of me's forward; a point exactly
    /// beside it gives false.
    /// </summary>
    public static bool isTransfromAtTransformFront(Transform me, Transform other)
    {
        Vector3 to = other.position - me.position;
        return Vector3.Dot(to, me.forward) > 0;
    }

    public static bool isVector2Equal(Vector2 v1, Vector2 v2)
    {
        return Mathf.Abs(v1.x - v2.x) < minFloat && Mathf.Abs(v1.y - v2.y) < minFloat;
    }

    public static bool isVector3Equal(Vector3 v1, Vector3 v2)
    {
        return Mathf.Abs(v1.x - v2.x) < minFloat
            && Mathf.Abs(v1.y - v2.y) < minFloat
            && Mathf.Abs(v1.z - v2.z) < minFloat;
    }

    /// <summary>
    /// The output length follows p1, so p2 must be at least as long; t is clamped to 0..1 by
    /// Mathf.Lerp.
    /// </summary>
    public static float[] lerpProbabilityList(float[] p1, float[] p2, float t)
    {
        float[] p = new float[p1.Length];
        for (int i = 0; i < p1.Length; i++)
        {
            p[i] = Mathf.Lerp(p1[i], p2[i], t);
        }
        return p;
    }

    /// <summary>
    /// Converts a rect given in fractions of the screen into pixels, e.g. x 0.5 on a
    /// 1000-pixel-wide screen gives 500.
    /// </summary>
    public static Rect rectRelative2Real(Rect r)
    {
        return new Rect(
            r.x * Screen.width,
            r.y * Screen.height,
            r.width * Screen.width,
            r.height * Screen.height);
    }

    /// <summary>
    /// Rotates by -angle degrees, i.e. clockwise for positive angles: (1, 0) by 90 gives (0, -1).
    /// </summary>
    public static Vector2 rotateDirection(Vector2 direction, float angle)
    {
        angle *= Mathf.Deg2Rad;
        float cosValue = Mathf.Cos(-angle);
        float sinValue = Mathf.Sin(-angle);
        return new Vector2(
            direction.x * cosValue - direction.y * sinValue,
            direction.x * sinValue + direction.y * cosValue);
    }

    /// <summary>
    /// XZ-plane rotation with y reset to 0; positive angles turn the same way as
    /// geDirectionRightNormal, so (0,0,1) by 90 gives (1,0,0).
    /// </summary>
    public static Vector3 rotateDirection(Vector3 direction, float angle)
    {
        angle *= Mathf.Deg2Rad;
        float cosValue = Mathf.Cos(-angle);
        float sinValue = Mathf.Sin(-angle);
        return new Vector3(
            direction.x * cosValue - direction.z * sinValue,
            0f,
            direction.x * sinValue + direction.z * cosValue);
    }

    /// <summary>
    /// Scales the interval about its midpoint. Example (2, 6) scale 2: middle 4, half length 2
    /// becomes 4, result (0, 8). The Abs makes a reversed range such as (6, 2) come out ordered as
    /// (0, 8).
    /// </summary>
    public static Vector2 scaleRange(Vector2 range, float scale)
    {
        float middle = (range.x + range.y) * 0.5f;
        float halfLength = Mathf.Abs(range.y - middle);
        halfLength *= scale;
        return new Vector2(middle - halfLength, middle + halfLength);
    }

    public static Color setAlpha(Color color, float alpha)
    {
        return new Color(color.r, color.g, color.b, alpha);
    }

    public static Vector3 setX(Vector3 vec3, float x)
    {
        return new Vector3(x, vec3.y, vec3.z);
    }

    public static Vector3 setY(Vector3 vec3, float y)
    {
        return new Vector3(vec3.x, y, vec3.z);
    }

    public static Vector3 setZ(Vector3 vec3, float z)
    {
        return new Vector3(vec3.x, vec3.y, z);
    }

    public static Vector3[] vector2ArrayTo3(Vector2[] vec2s)
    {
        Vector3[] vec3s = new Vector3[vec2s.Length];
        for (int i = 0; i < vec2s.Length; i++)
        {
            vec3s[i] = vector2To3(vec2s[i]);
        }
        return vec3s;
    }

    public static Vector3 vector2To3(Vector2 vec2)
    {
        return new Vector3(vec2.x, 0, vec2.y);
    }

    public static Vector2 vector3To2(Vector3 vec3)
    {
        return new Vector2(vec3.x, vec3.z);
    }

    public static LayerMask everythingLayer
    {
        // All 32 bits set selects every layer; unchecked allows the -1 cast.
        get { return unchecked((LayerMask)(~0)); }
    }

    public static LayerMask nothingLayer
    {
        get { return 0; }
    }

    /// <summary>
    /// Tolerance shared by isFloatEqual, isFloatZero, isVector2Equal and isVector3Equal.
    /// </summary>
    public const float minFloat = 0.000001f;
}
