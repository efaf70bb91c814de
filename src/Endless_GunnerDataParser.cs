/*
 * Builds endless-mode wave tables from a text file. A line containing "preset" opens a preset, a
 * line containing "wave" opens a wave in the current preset, and each other line adds one zombie
 * entry to the open wave. Entries collect in static lists until the next header, or the end of
 * parse, copies them into the last ZombieWaveData and clears them. The result is stored in
 * ZombieData.endless_presetWaveList as a presets × waves array.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml.Serialization;

public class Endless_GunnerDataParser
{
    static string presetName = "preset";
    static string waveName = "wave";
    static List<List<ZombieWaveData>> presetWavesList = new List<List<ZombieWaveData>>();
    static List<float> zombieStartTimeList = new List<float>();
    static List<int> zombieTypeList = new List<int>();
    static List<List<float>> subZombieProbabilityList = new List<List<float>>();
    static List<int> zombieAmountsList = new List<int>();
    static List<float> zombieCreateTimeList = new List<float>();

    static void deserialize(string line)
    {
        if (line.Length == 0)
        {
            return;
        }
        // Checked before "wave", so a line containing both words counts as a preset header.
        if (line.Contains(presetName))
        {
            // Closing the previous preset flushes its last wave; the first header has nothing to
            // flush.
            if (presetWavesList.Count != 0)
            {
                onEndPreset();
            }
            presetWavesList.Add(new List<ZombieWaveData>());
        }
        else if (line.Contains(waveName))
        {
            // A wave line before any preset header has no list to join and throws.
            List<ZombieWaveData> tmp = presetWavesList[presetWavesList.Count - 1];
            // Flushes the preceding wave of this preset; the first wave of a preset has no
            // predecessor to flush.
            if (tmp.Count != 0)
            {
                onEndWave();
            }
            tmp.Add(new ZombieWaveData());
        }
        else
        {
            parseWaveLine(ref line);
        }
    }

    static void onEndPreset()
    {
        onEndWave();
    }

    static void onEndWave()
    {
        if (presetWavesList.Count != 0)
        {
            List<ZombieWaveData> tmp = presetWavesList[presetWavesList.Count - 1];
            ZombieWaveData zwd = tmp[tmp.Count - 1];
            zwd.startTimeList = zombieStartTimeList.ToArray();
            zwd.zombieTypeList = zombieTypeList.ToArray();
            zwd.subZombieProbabilityList = subZombieProbabilityList.ToArray();
            zwd.amountsList = zombieAmountsList.ToArray();
            zwd.totalCreateTimeList = zombieCreateTimeList.ToArray();
            zombieStartTimeList.Clear();
            zombieTypeList.Clear();
            subZombieProbabilityList.Clear();
            zombieAmountsList.Clear();
            zombieCreateTimeList.Clear();
        }
    }

    /// <summary>
    /// Only presetWavesList is cleared at the start, and the final onEndPreset flushes the last
    /// wave. convert2DList2Array takes its column count from the first preset, so a preset with
    /// more waves than the first has its extra waves dropped.
    /// </summary>
    public static void parse(string fileName)
    {
        presetWavesList.Clear();
        DataParser.parseText(fileName, deserialize);
        onEndPreset();
        if (presetWavesList.Count != 0)
        {
            ZombieData.endless_presetWaveList = DataParser.convert2DList2Array(presetWavesList);
        }
    }

    /// <summary>
    /// Expects "start#type#{probs}#amount#createTime", where type L1, L2 and L3 map to 0, 1 and 2.
    /// For example, "5#L2#{0.5f,0.5f}#10#3" adds start 5, type 1, probabilities [0.5, 0.5], amount
    /// 10 and create time 3.
    /// </summary>
    static void parseWaveLine(ref string line)
    {
        char[] separatorList = new char[] { '#' };
        string[] openParamList = line.Split(separatorList);

        zombieStartTimeList.Add(DataParser.parseFloat(openParamList[0]));
        if (openParamList[1] == "L1")
        {
            zombieTypeList.Add(0);
        }
        else if (openParamList[1] == "L2")
        {
            zombieTypeList.Add(1);
        }
        else if (openParamList[1] == "L3")
        {
            zombieTypeList.Add(2);
        }

        // 'f' is also a separator here, so suffixed values split into clean number parts, and the
        // empty parts are skipped.
        string[] sepList2 = openParamList[2].Split(new char[] { '{', ',', '}', 'f' });
        List<float> subProbList = new List<float>();
        for (int i = 0; i < sepList2.Length; i++)
        {
            if (sepList2[i].Length != 0)
            {
                subProbList.Add(DataParser.parseFloat(sepList2[i]));
            }
        }
        subZombieProbabilityList.Add(subProbList);

        zombieAmountsList.Add(int.Parse(openParamList[3]));
        zombieCreateTimeList.Add(DataParser.parseFloat(openParamList[4]));
    }
}
