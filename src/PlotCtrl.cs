/*
 * Tracks which of six plot text entries the player has unlocked. Their indexes are stored as a
 * space-separated string under the "plots" PlayerPrefs key. Entries are shown or hidden by setting
 * their text alpha to 1 or 0. Start hides every entry and unlocks 0 and 1. SetPlots reads the
 * saved string back and reveals those entries, and AddRandomPlot unlocks a still-locked index from
 * 0 to 5.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PlotCtrl : MonoBehaviour
{
	public Transform[] plots;

	void Start () {
        DisableAll();
		AddPlotIndex(0);
		AddPlotIndex(1);
	}

	public void  SetPlots()
	{
		// Each index is appended with a leading space, so " 0 1" splits into "", "0" and "1". The
		// empty piece is skipped below.
		string[] savedPlots = PlayerPrefs.GetString("plots", string.Empty).Split(' ');
		
		RectTransform pos = GetComponent<RectTransform>();
        pos.localPosition = Vector3.zero;
		DisableAll();
		foreach (string index in savedPlots)
		{
			Debug.Log(index);
			if (index != string.Empty)
				EnablePlot(plots[int.Parse(index)]);
		}
	}

    public void EnableGivenPlots(List<int> indexes)
    {
        foreach (int index in indexes)
            EnablePlot(plots[index]);
    }

    public void EnablePlot(Transform plot)
    {
        Color color = plot.GetComponent<Text>().color;
        color.a = 1.0f;
        plot.GetComponent<Text>().color = color;
    }

    public void DisableAll()
    {
        foreach (Transform plot in plots)
        {
            Color color = plot.GetComponent<Text>().color;
            color.a = 0.0f;
            plot.GetComponent<Text>().color = color;
        }
    }

    public void GoBack()
    {
        RectTransform pos = GetComponent<RectTransform>();
        // Moving the panel 2000 units up takes it out of view until ShowPlot or SetPlots puts it
        // back at the origin.
        pos.localPosition = Vector3.up * 2000;
    }

	public static void AddPlotIndex(int i)
	{
		string savedPlots = PlayerPrefs.GetString("plots", string.Empty);
		// This is a substring check on the stored text. It is done so the same index is never
		// added twice.
		if (!savedPlots.Contains(i.ToString()))
		{
			savedPlots += " " + i.ToString();
			PlayerPrefs.SetString("plots", savedPlots);
			PlayerPrefs.Save();
		}
	}

    public static int AddRandomPlot()
    {
        List<int> available = new List<int>();
        string savedPlots = PlayerPrefs.GetString("plots", string.Empty);
        for (int i = 0; i < 6; i++)
        {
            if (!savedPlots.Contains(i.ToString()))
                available.Add(i);
        }

        // Returns -1 once all six indexes are unlocked.
        if (available.Count == 0)
            return -1;
        else
        {
            int index = available[Random.Range(0, available.Count)];
            AddPlotIndex(index);
            return index;
        }
    }
}
