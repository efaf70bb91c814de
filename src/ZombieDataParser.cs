/*
 * Builds lists of zombie property groups from a text file, one line at a time. parse resets the
 * group list and feeds each line to deserialize. Group header lines open a new group, zombie
 * header lines flush the collected rows into a ZombiePropertyGroup, and other lines add a row. The
 * final flush in parse closes the last zombie.
 */
using System.Collections.Generic;

public class ZombieDataParser
{
    static List<int> maxLevelList = new List<int>();

    static List<List<ZombiePropertyGroup>> zombieGroupDataList = new List<List<ZombiePropertyGroup>>();
    static string zombieGroupName = "zombieGroup";

    static string zombieName = "zombie";
    static List<ZombieProperty> zombiePropertyList = new List<ZombieProperty>();

    static void deserialize(string line)
    {
        if (line.Length > 1)
        {
            // Checked before the zombie test because the group marker also contains the zombie
            // marker.
            if (line.Contains(zombieGroupName))
            {
                if (zombieGroupDataList.Count != 0)
                {
                    onEndZombieGroup();
                }
                zombieGroupDataList.Add(new List<ZombiePropertyGroup>());
            }
            else if (line.Contains(zombieName))
            {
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
        // Needs a group opened first, since it appends to the last group.
        zombieGroupDataList[zombieGroupDataList.Count - 1].Add(new ZombiePropertyGroup(zombiePropertyList.ToArray(), maxLevelList.ToArray()));
        zombiePropertyList.Clear();
        maxLevelList.Clear();
    }

    static void onEndZombieGroup()
    {
        onEndZombie();
    }

    public static List<ZombiePropertyGroup>[] parse(string fileName)
    {
        zombieGroupDataList.Clear();
        DataParser.parseText(fileName, deserialize);
        onEndZombieGroup();
        return zombieGroupDataList.ToArray();
    }

    static void parseZombieLine(ref string line)
    {
        var property = new ZombieProperty();
        zombiePropertyList.Add(property);
        // Rows are '#'-separated with at least seven fields: max level first, then health, speed,
        // dps, bonus probability and two list fields.
        var lines = line.Split('#');
        maxLevelList.Add(int.Parse(lines[0]));
        int i = 1;
        property.health = int.Parse(lines[i]);
        property.speed = DataParser.parseFloat(lines[i + 1]);
        property.dps = DataParser.parseFloat(lines[i + 2]);
        property.probabilityBonus = DataParser.parseFloat(lines[i + 3]);
        property.bonusProbabilityList = DataParser.parseFloatArray(lines[i + 4]);
        property.bonusCountRangeList = DataParser.parseVec2Array(lines[i + 5]);
    }
}
