/*
 * Draws a chart of the eight scores in pubvar.grphScores[1] to [8], one colored series per score,
 * named P1 to P8. Start instantiates the graph prefab, parents it to this object, scales it, and
 * then starts startTests. After a short wait, startTests sets the axes, removes series, adds the
 * eight series, and starts legendTests to set up a bottom legend. OnGUI draws one button that
 * loads "FinalScoreScene".
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class bargraph6 : MonoBehaviour  {
	public GameObject graphPrefab;
	public WMG_Axis_Graph graph;
	
	private WaitForSeconds waitTime;
	
	public GUISkin   testGUIskin;
	void Start () {
		
		GameObject graphGO = Instantiate(graphPrefab) as GameObject;
		graph = graphGO.GetComponent<WMG_Axis_Graph>();
		
		graph.changeSpriteParent(graphGO, gameObject);
		graph.changeSpritePositionTo(graphGO, Vector3.zero);
		graph.graphTitleOffset = new Vector2(0, 25);
		graph.autoAnimationsDuration = 1.0f;
		
		// Enlarges the graph 2.3 times in x and y and leaves z at 1.
		graph.transform.localScale = new Vector3(2.3f, 2.3f, 1);
		
		// Cached here and used by legendTests as its final wait.
		waitTime = new WaitForSeconds(2f);
		StartCoroutine(startTests());
	}
	
	void OnGUI() {
		GUI.skin = testGUIskin;
		// The button is one eighth of the screen width, and its right edge is 45 pixels from the
		// screen's right edge; with myScreenW 800 it starts at x 655 and is 100 wide.
		if (GUI.Button(new Rect(pubvar.myScreenW-(pubvar.myScreenW/8+45), Screen.height-80,  
            (pubvar.myScreenW/8), 50), pubvar.StrTable[0])) {
				
				Application.LoadLevel("FinalScoreScene");
		}
	}
	
	IEnumerator startTests() {
		// Resumes on a later frame, so all the settings below are applied after Start has
		// returned.
		yield return new WaitForSeconds(0.01f);
		
		graph.graphTitleString = pubvar.myTitlePath;
		graph.yAxisTitleString = pubvar.StrTable[198];
		graph.xAxisTitleOffset = new Vector2(165, -35);
		graph.graphType = WMG_Axis_Graph.graphTypes.bar_side;
		graph.orientationType = WMG_Axis_Graph.orientationTypes.horizontal;
		graph.barWidth = 50;
		graph.axisWidth = 1;
		// The value axis runs from 0 to 100 with 5 ticks, and both its ticks and its labels are
		// hidden.
		graph.yAxisMaxValue = 100;
		graph.yAxisMinValue = 0;
		// The category axis runs from 1 to 4 with 4 tick labels taken from this range.
		graph.xAxisMaxValue = 4;
		graph.xAxisMinValue = 1;
		graph.xLabelType = WMG_Axis_Graph.labelTypes.ticks;
		graph.SetXLabelsUsingMaxMin = true;
		graph.yAxisNumTicks = 5;
		graph.xAxisNumTicks = 4;
		graph.hideYTicks = true;
		graph.hideYLabels = true;
		
		// Called twice before the eight series are added.
		graph.deleteSeries();
		graph.deleteSeries();
		
		addSeriesWithData();
		
		StartCoroutine(legendTests());
	}
	
	IEnumerator legendTests() {		
		
		graph.legend.legendType = WMG_Legend.legendTypes.Bottom;
		graph.legend.legendEntryWidth = 65;
		graph.legend.legendEntryHeight = 14;
		graph.legend.offsetY = 60;
		graph.legend.legendEntrySpacing = 5;
		// Lays out the eight legend entries in 2 rows or columns.
		graph.legend.numRowsOrColumns = 2;
		graph.legend.hideLegend = false;
		
		// Waits two seconds; nothing runs after the wait.
		yield return waitTime;
	}
	
	/// <summary>
	/// Each series has exactly one point at x 1, whose y is that player's score, so grphScores must
	/// hold indices 1 to 8; index 0 is never read.
	/// </summary>
	void addSeriesWithData() {
		List <Vector2> points;
		
		WMG_Series newSeries = graph.addSeries();

		newSeries.lineScale = 0.1F;
		newSeries.pointColor = new Color(1, 0, 0, 1);
		newSeries.seriesName = "P1";
		points = new List<Vector2>();
		points.Add (new Vector2(1, pubvar.grphScores[1]));
		newSeries.pointValues = points;
		
		newSeries = graph.addSeries();
		newSeries.pointColor = new Color(0, 1, 0, 1);
		newSeries.seriesName = "P2";
		points = new List<Vector2>();
		points.Add (new Vector2(1, pubvar.grphScores[2]));
		newSeries.pointValues = points;
		
		newSeries = graph.addSeries();
		newSeries.pointColor = new Color(0, 0, 1, 1);
		newSeries.seriesName = "P3";
		points = new List<Vector2>();
		points.Add (new Vector2(1, pubvar.grphScores[3]));
		newSeries.pointValues = points;
		
		newSeries = graph.addSeries();
		newSeries.pointColor = new Color(1, 1, 0, 1);
		newSeries.seriesName = "P4";
		points = new List<Vector2>();
		points.Add (new Vector2(1, pubvar.grphScores[4]));
		newSeries.pointValues = points;
		
		newSeries = graph.addSeries();
		newSeries.pointColor = new Color(1, 0, 1, 1);
		newSeries.seriesName = "P5";
		points = new List<Vector2>();
		points.Add (new Vector2(1, pubvar.grphScores[5]));
		newSeries.pointValues = points;
		
		newSeries = graph.addSeries();
		newSeries.pointColor = new Color(0, 1, 1, 1);
		newSeries.seriesName = "P6";
		points = new List<Vector2>();
		points.Add (new Vector2(1, pubvar.grphScores[6]));
		newSeries.pointValues = points;
		
		newSeries = graph.addSeries();
		newSeries.pointColor = new Color(0, 0.3137255F, 1, 1);
		newSeries.seriesName = "P7";
		points = new List<Vector2>();
		points.Add (new Vector2(1, pubvar.grphScores[7]));
		newSeries.pointValues = points;
		
		newSeries = graph.addSeries();
		newSeries.pointColor = new Color(0, 0.7058824F, 1, 1);
		newSeries.seriesName = "P8";
		points = new List<Vector2>();
		points.Add (new Vector2(1, pubvar.grphScores[8]));
		newSeries.pointValues = points;
	}
}
