/*
 * Classifies the device as LOW, MIDDLE or HIGH quality from the screen's longer side. The level is
 * computed on the first read of qualityLevel and cached for the rest of the run.
 */
using UnityEngine;

public class GameQuality
{
    private static QualityLevel _qualityLevel;
    private static bool isInit;

    private static void calcQualityLevel()
    {
        int width = Screen.width;
        int height = Screen.height;
        // A longer side under 800 is LOW, under 1024 (0x400) is MIDDLE, and anything else is HIGH:
        // 1280x720 gives HIGH, and 800x480 gives MIDDLE.
        int longerSide = (width <= height) ? height : width;
        if (longerSide < 800)
        {
            _qualityLevel = QualityLevel.LOW;
        }
        else if (longerSide < 0x400)
        {
            _qualityLevel = QualityLevel.MIDDLE;
        }
        else
        {
            _qualityLevel = QualityLevel.HIGH;
        }
    }

    private static void init()
    {
        if (!isInit)
        {
            isInit = true;
            calcQualityLevel();
        }
    }

    public static QualityLevel qualityLevel
    {
        get
        {
            init();
            return _qualityLevel;
        }
    }
}
