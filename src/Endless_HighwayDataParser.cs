/*
 * Builds endless-highway stage tables from a text file. A line containing "stage" starts a new
 * stage, and every other line becomes one H_SectionData appended to the latest stage. The jagged
 * result replaces H_Data.endless_DataList, one entry per stage with its sections in file order.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml.Serialization;

public class Endless_HighwayDataParser
{
    static List<List<H_SectionData>> presetSectionDataList = new List<List<H_SectionData>>();

    static void deserialize(string line)
    {
        if (line.Length == 0)
        {
            return;
        }

        if (line.Contains("stage"))
        {
            if (presetSectionDataList.Count != 0)
            {
                onEndStage();
            }
            presetSectionDataList.Add(new List<H_SectionData>());
        }
        else
        {
            parsePresetLine(ref line);
        }
    }

    static void onEndStage()
    {
    }

    public static void parse(string fileName)
    {
        presetSectionDataList.Clear();
        DataParser.parseText(fileName, deserialize);
        onEndStage();
        H_Data.endless_DataList = presetSectionDataList.ToArray();
    }

    static void parsePresetLine(ref string line)
    {
        // A section line before any "stage" line throws, as there is no stage list to append to.
        presetSectionDataList[presetSectionDataList.Count - 1].Add(parseSectionData(ref line));
    }

    /// <summary>
    /// Fields are '#'-separated and all nine are required, in this order: length, safety length,
    /// bonus zombie spacing (x,y), road block types {..}, road block spacing start (x,y), road
    /// block spacing end (x,y), attack zombie types {..}, attack zombie spacing (x,y), and car
    /// speed.
    /// </summary>
    static H_SectionData parseSectionData(ref string line)
    {
        H_SectionData hsData = new H_SectionData();

        char[] separatorList = new char[] { '#' };
        string[] openParamList = line.Split(separatorList);

        hsData.length = DataParser.parseFloat(openParamList[0]);
        hsData.safetyLength = DataParser.parseFloat(openParamList[1]);
        hsData.bonusZombieSpaceRange = DataParser.parseVec2(openParamList[2]);
        hsData.roadBlockTypeList = DataParser.parseFloatArray(openParamList[3]);
        hsData.roadBlockSpaceRangeStart = DataParser.parseVec2(openParamList[4]);
        hsData.roadBlockSpaceRangeEnd = DataParser.parseVec2(openParamList[5]);
        hsData.attackZombieTypeList = DataParser.parseFloatArray(openParamList[6]);
        hsData.attackZombieSpaceRange = DataParser.parseVec2(openParamList[7]);
        hsData.carSpeed = DataParser.parseFloat(openParamList[8]);

        return hsData;
    }
}
