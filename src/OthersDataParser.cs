/*
 * Reads the 'others' data text line by line and turns it into OtherProperty arrays stored on
 * OthersPropertyData. parse resets the mode and passes deserialize to DataParser.parseText as a
 * per-line callback. After the last line, parse flushes the final group. A line naming a group
 * keyword flushes the group being built and starts a new one. Every other non-empty line becomes
 * one '#'-separated row appended to the shared static list. Mode and list are static, so one parse
 * has to finish before another starts.
 */
using System.Collections.Generic;

public class OthersDataParser {
    private enum Mode {
        NULL,
        HAND_GRENADE,
        LANDMINE,
        OIL_BOX,
        BOX_G,
        BOX_H,
    }
    /// <summary>
    /// Group whose rows are being collected. NULL means no header has been seen yet, and onEndGroup
    /// then stores nothing.
    /// </summary>
    private static Mode currentMode;

    public OthersDataParser() {
    }

    static List<OtherProperty> propertyList = new List<OtherProperty>();
    static void deserialize(string line) {
        // Blank lines are skipped. Keywords are matched as substrings in the order below, so any
        // line containing one is taken as a header, never as a row.
        if (line.Length == 0) {
        }
        else if (line.Contains("handGrenade")) {
            // The flush comes before the clear: onEndGroup copies the list with ToArray, then
            // Clear empties it for the new group. Rows collected before the first header are
            // dropped here.
            onEndGroup();
            currentMode = Mode.HAND_GRENADE;
            propertyList.Clear();
        }
        else if (line.Contains("landmine")) {
            onEndGroup();
            currentMode = Mode.LANDMINE;
            propertyList.Clear();
        }
        else if (line.Contains("oilBox")) {
            onEndGroup();
            currentMode = Mode.OIL_BOX;
            propertyList.Clear();
        }
        else if (line.Contains("box_G")) {
            onEndGroup();
            currentMode = Mode.BOX_G;
            propertyList.Clear();
        }
        else if (line.Contains("box_H")) {
            onEndGroup();
            currentMode = Mode.BOX_H;
            propertyList.Clear();
        }
        else {
            parseCurrentLine(ref line);
        }
    }
    private static bool isArrayValid(ref string str) {
        if (str.Length <= 1) {
            return false;
        }
        return str.Contains("{");
    }
    static void onEndGroup() {
        switch (currentMode) {
            case Mode.HAND_GRENADE:
                OthersPropertyData.handGrenadePropertyList = propertyList.ToArray();
                break;
            case Mode.LANDMINE:
                OthersPropertyData.landminePropertyList = propertyList.ToArray();
                break;
            case Mode.OIL_BOX:
                OthersPropertyData.oilBoxPropertyList = propertyList.ToArray();
                break;
            case Mode.BOX_G:
                OthersPropertyData.G_bonusBoxPropertyList = propertyList.ToArray();
                break;
            case Mode.BOX_H:
                OthersPropertyData.H_bonusBoxPropertyList = propertyList.ToArray();
                break;
            default:
                break;
        }
    }
    public static void parse(string fileName) {
        currentMode = Mode.NULL;
        DataParser.parseText(fileName, deserialize);
        onEndGroup();
    }
    /// <summary>
    /// Expects at least eight fields: index 0 is an int level cap, 1 to 5 are floats, 6 is a float
    /// array and 7 is a Vec2 array. Fewer fields throw IndexOutOfRangeException. The row is added
    /// before its fields are filled, so if parsing throws, the partly filled entry stays in the
    /// list.
    /// </summary>
    private static void parseCurrentLine(ref string line) {
        OtherProperty property = new OtherProperty();
        propertyList.Add(property);
        string[] fields = line.Split(new char[]{'#'});
        property.maxLevel = int.Parse(fields[0]);
        property.damage = DataParser.parseFloat(fields[1]);
        property.damageRadius = DataParser.parseFloat(fields[2]);
        property.triggerSize = DataParser.parseFloat(fields[3]);
        property.health = DataParser.parseFloat(fields[4]);
        property.probabilityBonus = DataParser.parseFloat(fields[5]);
        // Array columns are optional: a field of one character or less, or one without '{', leaves
        // the array unset. For example, '5#12#3#1.5#80#0.25#-#-' gives maxLevel 5, damage 12 and
        // no arrays.
        if (isArrayValid(ref fields[6])) {
            property.bonusWeightList = DataParser.parseFloatArray(fields[6]);
        }
        if (isArrayValid(ref fields[7])) {
            property.bonusCountRangeList = DataParser.parseVec2Array(fields[7]);
        }
    }
}
