// Stand-in for Graph Maker's axis graph: it holds what a script sets and draws each series as one
// text row, its name and its values. It is not the package.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class WMG_Axis_Graph : MonoBehaviour
{
    public enum graphTypes { bar_side }
    public enum orientationTypes { horizontal }
    public enum labelTypes { ticks }

    public graphTypes graphType;
    public orientationTypes orientationType;
    public labelTypes xLabelType;
    public string graphTitleString, yAxisTitleString;
    public Vector2 graphTitleOffset, xAxisTitleOffset;
    public float autoAnimationsDuration, barWidth, axisWidth;
    public float yAxisMaxValue, yAxisMinValue, xAxisMaxValue, xAxisMinValue;
    public int yAxisNumTicks, xAxisNumTicks;
    public bool SetXLabelsUsingMaxMin, hideYTicks, hideYLabels;
    public WMG_Legend legend = new WMG_Legend();
    public List<WMG_Series> lineSeries = new List<WMG_Series>();

    public WMG_Series addSeries()
    {
        WMG_Series series = new WMG_Series();
        lineSeries.Add(series);
        return series;
    }

    /// <summary>Removes the last series.</summary>
    public void deleteSeries() { lineSeries.RemoveAt(lineSeries.Count - 1); }

    /// <summary>
    /// Does nothing in this stub, whereas Graph Maker makes the parent object the new parent of the
    /// child.
    /// </summary>
    public void changeSpriteParent(GameObject child, GameObject parent) { }

    /// <summary>
    /// Ignores both arguments in this stub, whereas Graph Maker moves the object to the given
    /// position.
    /// </summary>
    public void changeSpritePositionTo(GameObject obj, Vector3 pos) { }

    void OnGUI()
    {
        for (int i = 0; i < lineSeries.Count; i++)
            GUI.Label(new Rect(100, 150 + 50 * i, 600, 40), lineSeries[i].seriesName + ": " + string.Join(", ", lineSeries[i].pointValues.Select(p => p.y)), GUI.skin.label);
    }
}

public class WMG_Series
{
    public string seriesName;
    public float lineScale;
    public Color pointColor;
    public List<Vector2> pointValues = new List<Vector2>();
}

public class WMG_Legend
{
    public enum legendTypes { Bottom }

    public legendTypes legendType;
    public float legendEntryWidth, legendEntryHeight, offsetY, legendEntrySpacing;
    public int numRowsOrColumns;
    public bool hideLegend;
}
