/*
 * Reads a text file of zombie groups into H_ZombiePropertyGroup arrays. parse clears the shared
 * static lists, then DataParser.parseText passes lines to deserialize. A line containing "zombie"
 * closes the group built so far, and any other line adds one level. Because the lists are static,
 * one parse must finish before the next starts.
 */
using System.Collections.Generic;

public class H_ZombieDataParser
{
    static List<int> maxLevelList = new List<int>();

    static List<H_ZombiePropertyGroup> zombieGroupDataList = new List<H_ZombiePropertyGroup>();

    static string zombieName = "zombie";
    static List<H_ZombieProperty> zombiePropertyList = new List<H_ZombieProperty>();

    static void deserialize(string line)
    {
        // Lines of zero or one character are skipped.
        if (line.Length > 1)
        {
            if (line.Contains(zombieName))
            {
                // A header with no levels before it, such as the first one, adds no empty group.
                if (zombiePropertyList.Count != 0)
                {
                    onEndZombie();
                }
            }
            else
            {
                parseZombieLine(ref line);
            }
        }
    }

    static void onEndZombie()
    {
        zombieGroupDataList.Add(new H_ZombiePropertyGroup(zombiePropertyList.ToArray(), maxLevelList.ToArray()));
        zombiePropertyList.Clear();
        maxLevelList.Clear();
    }

    public static H_ZombiePropertyGroup[] parse(string fileName)
    {
        zombieGroupDataList.Clear();
        zombiePropertyList.Clear();
        maxLevelList.Clear();
        DataParser.parseText(fileName, deserialize);
        // The last group has no header after it, so it is closed here.
        if (zombiePropertyList.Count != 0)
        {
            onEndZombie();
        }
        return zombieGroupDataList.ToArray();
    }

    static void parseZombieLine(ref string line)
    {
        // Field order is max level, health, shakePowerStep, probabilityBonus, the float array,
        // then the Vector2 array. For example, "5#100#…" gives max level 5 and health 100.
        var lines = line.Split('#');
        maxLevelList.Add(int.Parse(lines[0]));
        int i = 1;
        zombiePropertyList.Add(new H_ZombieProperty(
            int.Parse(lines[i]),
            DataParser.parseFloat(lines[i + 1]),
            DataParser.parseFloat(lines[i + 2]),
            DataParser.parseFloatArray(lines[i + 3]),
            DataParser.parseVec2Array(lines[i + 4])));
    }
}
