/*
 * Turns the gap between the time from MT2.getDateToServerTime and a given time into a text-table
 * string such as minutes, hours, days or months ago.
 */
using UnityEngine;
using System;
using System.Text;

public class DateTimeManager : MonoBehaviour {
	
	public DateTimeManager() {
	}
	
	private static DateTimeManager _instance = null;
	public static DateTimeManager Instance {
		get {
			if(_instance == null)
				_instance = new GameObject("DateTimeManager").AddComponent<DateTimeManager>();
			return _instance;
		}
	}
	
	///===================================================================================
	
	void Awake()
    {
    }
    
    void OnApplicationQuit() {
        Destroy(_instance);
    }
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	/// <summary>
	/// The thresholds are 60 minutes, 1440 (one day) and 44640 (31 days). Each branch reads one
	/// field of a DateTime built from the span's ticks. A negative gap matches no branch and
	/// returns an empty string.
	/// </summary>
	public string setLastConnectTimeTxt( DateTime time){
		DateTime lastDate = MT2.getDateToServerTime();
		TimeSpan ts = lastDate - time;
		double totalMinutesVal = ts.TotalMinutes;
		string resultString = string.Empty;
		if( totalMinutesVal < 60.0d  && totalMinutesVal >= 0 ){  // 1시간 미만이면 ...n분전 ... 
			resultString = new StringBuilder().AppendFormat(TextTableManager.Instance.getText(810136), int.Parse(new DateTime(ts.Ticks).ToString("mm"))).ToString();
		}else if( totalMinutesVal >= 60.0d && totalMinutesVal < 1440.0d){
			resultString = new StringBuilder().AppendFormat(TextTableManager.Instance.getText(810137), int.Parse(new DateTime(ts.Ticks).ToString("HH"))).ToString();
		}else if( totalMinutesVal >= 1440.0d && totalMinutesVal < 44640.0d ){
			// That DateTime starts at day 1 of month 1, so 1 is subtracted from the day and month
			// fields. For example, a gap of 3 days 5 hours reads day 04 and shows 3.
			resultString = new StringBuilder().AppendFormat(TextTableManager.Instance.getText(810138), int.Parse(new DateTime(ts.Ticks).ToString("dd")) - 1).ToString();
		}else if( totalMinutesVal >= 44640.0d){
			resultString = new StringBuilder().AppendFormat(TextTableManager.Instance.getText(810139), int.Parse(new DateTime(ts.Ticks).ToString("MM")) - 1).ToString();
		}
		return resultString;
	}
	
	
}
