/*
 * Reads text data tables line by line and turns single fields into numbers, vectors and arrays for
 * the game. parseText picks its source from GameController.isParseFromFileStream. That source is
 * either a .txt file on disk under a platform-dependent folder, or a TextAsset under "ZombieData/"
 * in Resources. Each line that passes isLineValideData goes to a callback supplied by the caller.
 * The parseX entry points each hand one file-name constant to a dedicated parser class, which
 * drives parseText and uses the field helpers here. convert2DList2Array lets those parsers return
 * rectangular arrays built from nested lists.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.IO;

public class DataParser{

    /// <summary>
    /// Root folder that getPath uses on every platform other than Android.
    /// </summary>
    public const string dataWindowsPath = @"C:/Users/pc/Desktop/ZombieData";

    /// <summary>
    /// Base names without extension: getPath adds ".txt" for disk reads, and parseText prefixes
    /// "ZombieData/" for Resources loads.
    /// </summary>
    public const string zombieFileName = "Zombie3D_Zombie";
    public const string carFileName = "Zombie3D_Car";
    public const string gunFileName = "Zombie3D_Gun";
    public const string rocketFileName = "Zombie3D_Rocket";
    public const string levelFileName = "Zombie3D_Level";
    public const string othersFileName = "Zombie3D_Others";

    public const string Endless_HighwayFileName = "Zombie3DEndless_Highway";
    public const string Endless_GunnerFileName = "Zombie3DEndless_Gunner";
    public const string H_zombieFileName = "Zombie3DH_Zombie";
    public const string H_levelFileName = "Zombie3DH_Level";

    /// <summary>
    /// Copies a list of rows into a rectangular array whose column count comes from the first row,
    /// so every row needs at least that many items. For example, rows {a,b} and {c,d,e} give a 2x2
    /// array holding a, b, c, d, and the extra e is dropped.
    /// </summary>
    public static T[,] convert2DList2Array<T>(List<List<T>> twoDList)
    {
        T[,] result = new T[twoDList.Count, twoDList[0].Count];

        for (int i = 0; i < result.GetLength(0); i++)
        {
            for (int j = 0; j < result.GetLength(1); j++)
            {
                result[i, j] = twoDList[i][j];
            }
        }

        return result;
    }

    /// <summary>
    /// On Android the path is built under the app's persistent data folder, elsewhere under
    /// dataWindowsPath; both append "/" + name + ".txt".
    /// </summary>
    static string getPath(string fileName)
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            return Application.persistentDataPath + "/" + fileName +".txt";
        }
        else
        {
            return DataParser.dataWindowsPath + "/" +fileName + ".txt";
        }
    }

    /// <summary>
    /// A line counts as data if it has three or more characters of any kind. A shorter line counts
    /// only if it has at least one character that is not a space, tab, CR or LF. Null and empty
    /// lines are rejected.
    /// </summary>
    static bool isLineValideData(ref string line)
    {
        bool isValid = false;

        if (line != null && line.Length != 0)
        {
            if (line.Length >= 3)
            {
                isValid = true;
            }
            else
            {
                for (int i = 0; i < line.Length; i++)
                {
                    if (line[i] != ' ' && line[i] != '\n' && line[i] != '\t' && line[i] != '\r')
                    {
                        isValid = true;
                        break;
                    }
                }
            }
        }

        return isValid;
    }

    public static CarProperty[,] parseCar()
    {
        return CarDataParser.parse(DataParser.carFileName);
    }

    public static void parseEndless_Gunner()
    {
         Endless_GunnerDataParser.parse(DataParser.Endless_GunnerFileName);
    }

    public static void parseEndless_Highway()
    {
        Endless_HighwayDataParser.parse(DataParser.Endless_HighwayFileName);
    }

    /// <summary>
    /// Everything from the first 'f' onward is dropped, so "1.5f" parses as 1.5. The invariant
    /// culture makes '.' the decimal point whatever the device locale is.
    /// </summary>
    public static float parseFloat(string str)
    {
        int indexOf = str.IndexOf('f');
        if (indexOf >= 0)
        {
            return float.Parse(str.Remove(indexOf), System.Globalization.CultureInfo.InvariantCulture);
        }
        return float.Parse(str, System.Globalization.CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Parses a brace list such as "  {1.5f, 2, 3}". Leading spaces are trimmed and the text is
    /// split on '{', ',' and '}', which gives [1.5, 2, 3]. Empty parts and lone whitespace or
    /// control characters are skipped, so "{}" yields an empty array.
    /// </summary>
    public static float[] parseFloatArray(string str)
    {
        int leadingSpaceCount = 0;
        for (int i = 0; i < str.Length; i++)
        {
            if (str[i] != ' ')
            {
                break;
            }
            leadingSpaceCount++;
        }
        if (leadingSpaceCount != 0)
        {
            str = str.Substring(leadingSpaceCount);
        }
        char[] separator = new char[] {
            '{',
            ',',
            '}'
        };
        string[] parts = str.Split(separator);
        List<float> values = new List<float>();
        for (int j = 0; j < parts.Length; j++)
        {
            if (parts[j].Length != 0)
            {
                // Drops single-character leftovers such as a trailing "\r" after '}'. Longer parts
                // keep their spaces, which float.Parse accepts around a number.
                if ((parts[j].Length == 1) && (parts[j][0] <= ' '))
                {
                    continue;
                }
                values.Add(DataParser.parseFloat(parts[j]));
            }
        }
        return values.ToArray();
    }

    public static WeaponProperty[,] parseGun()
    {
        return WeaponDataParser.parse(DataParser.gunFileName, "gun");
    }

    public static H_LevelData[] parseH_Level()
    {
        return H_LevelDataParser.parse(DataParser.H_levelFileName);
    }

    public static H_ZombiePropertyGroup[] parseH_Zombie()
    {
        return H_ZombieDataParser.parse(DataParser.H_zombieFileName);
    }

    /// <summary>
    /// Splits the same way as parseFloatArray, but each part goes to int.Parse, so no 'f' suffix or
    /// decimal point is accepted. For example, "{1, 2,3}" gives [1, 2, 3].
    /// </summary>
    public static int[] parseIntArray(string str)
    {
        int leadingSpaceCount = 0;
        for (int i = 0; i < str.Length; i++)
        {
            if (str[i] != ' ')
            {
                break;
            }
            leadingSpaceCount++;
        }
        if (leadingSpaceCount != 0)
        {
            str = str.Substring(leadingSpaceCount);
        }
        char[] separator = new char[] {
            '{',
            ',',
            '}'
        };
        string[] parts = str.Split(separator);
        List<int> values = new List<int>();
        for (int j = 0; j < parts.Length; j++)
        {
            if (parts[j].Length != 0)
            {
                if ((parts[j].Length == 1) && (parts[j][0] <= ' '))
                {
                    continue;
                }
                values.Add(int.Parse(parts[j]));
            }
        }
        return values.ToArray();
    }

    public static ZombieLevelData[] parseLevel()
    {
        return LevelDataParser.parse(DataParser.levelFileName);
    }

    public static void parseOthers()
    {
        OthersDataParser.parse(DataParser.othersFileName);
    }

    public static WeaponProperty[,] parseRocket()
    {
        return WeaponDataParser.parse(DataParser.rocketFileName, "rocket");
    }

    /// <summary>
    /// Receives one raw data line at a time, in file order.
    /// </summary>
    public delegate void DeserializeLineEvent(string line);

    /// <summary>
    /// Both branches filter lines through isLineValideData and skip the callback when it is null.
    /// If the disk file is missing, the error is logged and the method returns without calling the
    /// callback; on Android an empty file is first created at that path. In the Resources branch
    /// the path has no extension, as Resources.Load expects.
    /// </summary>
    public static void parseText(string fileName, DeserializeLineEvent deserializeEvent)
    {
        if (GameController.isParseFromFileStream)
        {
            fileName = getPath(fileName);

            Debug.Log("parse start at:" + fileName);

            if (!File.Exists(fileName))
            {
                Debug.LogError("no file:" +fileName);
                if (Application.platform == RuntimePlatform.Android)
                {
                    File.CreateText(fileName).Close();
                }
                return;
            }

            string line;
            // ReadLine strips line terminators, so lines from this branch carry no '\r' or '\n'.
            StreamReader sr = new StreamReader(fileName);
            while ((line = sr.ReadLine()) != null)
            {
                if (deserializeEvent != null && isLineValideData(ref line))
                {
                    deserializeEvent(line);
                }
            }
            sr.Close();

            Debug.Log("parse over!!!");
        }
        //Resources
        else
        {
            fileName = "ZombieData/" + fileName;
            if (GameController.isLog)
            {
                Debug.Log("parse start at:" + fileName);
            }

            TextAsset textAsset = Resources.Load(fileName) as TextAsset;

            if (textAsset == null)
            {
                Debug.LogError("no " + fileName + " in resouces folder");
                return;
            }

            // Splitting only on '\n' leaves a trailing '\r' on lines of CRLF text, so the last
            // field of such a line ends with it.
            string[] lines = splitText2Lines(textAsset.text);

            for (int i = 0; i < lines.Length; i++)
            {
                if (deserializeEvent != null && isLineValideData(ref lines[i]))
                {
                    deserializeEvent(lines[i]);
                }
            }

            if (GameController.isLog)
            {
                Debug.Log("parse over!!!");
            }
        }
    }

    /// <summary>
    /// Parses "(x,y)" by splitting on parentheses and commas and parsing the non-empty parts, so
    /// "(1.5f, 2)" gives (1.5, 2). At least two numbers are required, and any beyond two are
    /// ignored.
    /// </summary>
    public static Vector2 parseVec2(string str)
    {
        char[] separator = new char[] {
            '(',
            ',',
            ')'
        };
        string[] parts = str.Split(separator);
        List<float> values = new List<float>();
        for (int i = 0; i < parts.Length; i++)
        {
            if (parts[i].Length != 0)
            {
                values.Add(DataParser.parseFloat(parts[i]));
            }
        }
        return new Vector2(values[0], values[1]);
    }

    /// <summary>
    /// Walks the text one character at a time and collects every "(x,y)" pair, ignoring characters
    /// outside parentheses such as braces and separators. For example, "{(1,2),(3,4)}" gives two
    /// points.
    /// </summary>
    public static Vector2[] parseVec2Array(string str)
    {
        List<char> chars = new List<char>();
        List<Vector2> points = new List<Vector2>();
        bool inParentheses = false;
        Vector2 item = new Vector2();
        foreach (char ch in str)
        {
            if (!inParentheses)
            {
                if (ch == '(')
                {
                    inParentheses = true;
                }
            }
            else
            {
                switch (ch)
                {
                    case ',':
                        {
                            // Inside a pair, a comma closes x; if a pair holds several commas, the
                            // later value overwrites x.
                            item.x = DataParser.parseFloat(new string(chars.ToArray()));
                            chars.Clear();
                            continue;
                        }
                    case ')':
                        {
                            inParentheses = false;
                            item.y = DataParser.parseFloat(new string(chars.ToArray()));
                            chars.Clear();
                            points.Add(item);
                            continue;
                        }
                }
                chars.Add(ch);
            }
        }
        return points.ToArray();
    }

    public static List<ZombiePropertyGroup>[] parseZombie()
    {
        return ZombieDataParser.parse(DataParser.zombieFileName);
    }


    /// <summary>
    /// An empty text yields one empty string, which isLineValideData then rejects.
    /// </summary>
    static string[] splitText2Lines(string text)
    {
        char[] c = new char[] { '\n' };
        return text.Split(c);
    }
}
