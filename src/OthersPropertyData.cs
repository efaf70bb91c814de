/*
 * Holds the parsed OtherProperty tables, one per item kind, and serves lookups from them. Every
 * public getter first calls init, which triggers the one-time DataParser.parseOthers load that
 * fills these static arrays. The getter then picks either the entry matching the player's career
 * level or an entry by clamped index.
 */
using UnityEngine;

public class OthersPropertyData {
    public static OtherProperty[] G_bonusBoxPropertyList;
    public static OtherProperty[] H_bonusBoxPropertyList;
    public static OtherProperty[] handGrenadePropertyList;
    private static bool isInit;
    public static OtherProperty[] landminePropertyList;
    public static OtherProperty[] oilBoxPropertyList;

    public OthersPropertyData() {
    }

    public static OtherProperty getCareerG_bonusBoxProperty() {
        init();
        return getCareerProperty(G_bonusBoxPropertyList);
    }

    public static OtherProperty getCareerH_bonusBoxProperty() {
        init();
        return getCareerProperty(H_bonusBoxPropertyList);
    }

    public static OtherProperty getCareerHandGrenadeProperty() {
        init();
        return getCareerProperty(handGrenadePropertyList);
    }

    public static OtherProperty getCareerLandmineProperty() {
        init();
        return getCareerProperty(landminePropertyList);
    }

    public static OtherProperty getCareerOilBoxProperty() {
        init();
        return getCareerProperty(oilBoxPropertyList);
    }

    /// <summary>
    /// Returns the first entry whose maxLevel is above the career level, otherwise the last entry.
    /// With maxLevels 5, 10, 20, level 7 gives index 1, and level 25 stops the loop at index 2. An
    /// empty array leaves index 0 out of range.
    /// </summary>
    private static OtherProperty getCareerProperty(OtherProperty[] propertyList) {
        if (propertyList == null) {
            return null;
        }
        int careerLevel = GameController.getCareerLevel();
        int index = 0;
        for (; index < (propertyList.Length - 1); index++) {
            if (careerLevel < propertyList[index].maxLevel) {
                break;
            }
        }
        return propertyList[index];
    }

    public static OtherProperty getG_bonusBoxPropertyByIndex(int index) {
        init();
        return getPropertyByIndex(G_bonusBoxPropertyList, index);
    }

    public static OtherProperty getH_bonusBoxPropertyByIndex(int index) {
        init();
        return getPropertyByIndex(H_bonusBoxPropertyList, index);
    }

    public static OtherProperty getHandGrenadePropertyByIndex(int index) {
        init();
        return getPropertyByIndex(handGrenadePropertyList, index);
    }

    public static OtherProperty getLandminePropertyByIndex(int index) {
        init();
        return getPropertyByIndex(landminePropertyList, index);
    }

    public static OtherProperty getOilBoxPropertyByIndex(int index) {
        init();
        return getPropertyByIndex(oilBoxPropertyList, index);
    }

    /// <summary>
    /// Clamps the index into the array, so -3 becomes 0 and 99 becomes the last index, and
    /// out-of-range requests return an end entry.
    /// </summary>
    private static OtherProperty getPropertyByIndex(OtherProperty[] propertyList, int index) {
        if (propertyList == null) {
            return null;
        }
        index = Mathf.Clamp(index, 0, propertyList.Length - 1);
        return propertyList[index];
    }

    private static void init() {
        if (!isInit) {
            // The flag is set before parsing, so the load runs at most once, even if parsing
            // throws.
            isInit = true;
            DataParser.parseOthers();
        }
    }
}
