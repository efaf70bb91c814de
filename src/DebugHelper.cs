/*
 * Formats arrays, rectangles and vectors as readable strings and writes them to the Unity console.
 * The log methods wrap the matching string builders. Array formatters produce "(a, b, c)", and
 * most of them return "NULL" for a null array.
 */
using UnityEngine;

public class DebugHelper {

    /// <summary>
    /// Joins each element's ToString with ", " inside parentheses, so an empty array gives "()".
    /// </summary>
    public static string arrayToString<T>(T[] a)
    {
        if (a == null)
        {
            return "NULL";
        }

        string txt = "(";

        for (int i = 0; i < a.Length; i++)
        {
            txt += a[i].ToString();
            if (i != a.Length - 1)
            {
                txt += ", ";
            }
        }
        txt += ")";

        return txt;
    }

    /// <summary>
    /// Uses the same format as arrayToString, but a null array logs nothing at all.
    /// </summary>
    public static void logArray<T>(T[] a) 
    {
        if (a != null)
        {

            string txt = "(";

            for (int i = 0; i < a.Length; i++)
            {
                txt += a[i].ToString();
                if (i != a.Length - 1)
                {
                    txt += ", ";
                }
            }
            txt += ")";
            Debug.Log(txt);
        }
    }

    /// <summary>
    /// A separator follows every entry except one that compares equal to the array's last element.
    /// </summary>
    public static void logNames(Object[] objects)
    {
        string txt = "(";

        foreach (Object o in objects)
        {
            txt += o.name;
            if (o != objects[objects.Length - 1])
            {
                txt += ", ";
            }
        }
        txt += ")";
        Debug.Log(txt);
    }

    public static void logRect(Rect r)
    {
        Debug.Log(rect2str(r));
    }

    public static void logVector2(Vector2 vec)
    {
        Debug.Log(vec2toStr(vec));
    }

    public static void logVector3(Vector3 vec)
    {
        Debug.Log(vec3toStr(vec));
    }

    /// <summary>
    /// Labels each field; for example, a rect at (0,0) sized 10x20 becomes "((x0, y0); (w10,
    /// h20))".
    /// </summary>
    public static string rect2str(Rect r)
    {
        return "((x" + r.x + ", y" + r.y + "); (w" + r.width + ", h" + r.height + "))";
    }

    public static string rectArray2str(Rect[] rects)
    {

        if (rects == null)
        {
            return "NULL";
        }

        string txt = "(";

        for (int i = 0; i < rects.Length; i++)
        {
            txt += rect2str(rects[i]);
            if (i != rects.Length - 1)
            {
                txt += ", ";
            }
        }
        txt += ")";

        return txt;
    }

    public static string vec2Array2str(Vector2[] vecs)
    {
        if (vecs == null)
        {
            return "NULL";
        }

        string txt = "(";

        for (int i = 0; i < vecs.Length; i++)
        {
            txt += vec2toStr(vecs[i]);
            if (i != vecs.Length - 1)
            {
                txt += ", ";
            }
        }
        txt += ")";

        return txt;
    }

    public static string vec2toStr(Vector2 vec)
    {
        return "(" + vec.x + ", " + vec.y + ")";
    }

    public static string vec3Array2str(Vector3[] vecs)
    {
        if (vecs == null)
        {
            return "NULL";
        }

        string txt = "(";

        for (int i = 0; i < vecs.Length; i++)
        {
            txt += vec3toStr(vecs[i]);
            if (i != vecs.Length - 1)
            {
                txt += ", ";
            }
        }
        txt += ")";

        return txt;
    }

    public static string vec3toStr(Vector3 vec)
    {
        return "(" + vec.x + ", " + vec.y + ", " + vec.z + ")";
    }
}
