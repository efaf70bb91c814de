/*
 * Samples an AnimationCurve once, at construction, into divideCount + 1 evenly spaced values
 * between its first and last key times, and answers later lookups from that table instead of
 * evaluating the curve again. evaluate maps a time to a slot in the table and either takes the
 * lower sample or lerps toward the next one. getFirstTimeByValue works the other way: it scans
 * adjacent samples for the first segment that brackets a value. Every constructor calls divide,
 * which sets the table and the time range that both lookups read.
 */
using UnityEngine;

public class MyCurve {	
	private AnimationCurve curve;
	/// <summary>
	/// divide sets this to false when the curve has no keys, and evaluate then returns 0.
	/// </summary>
	private bool isCurveAvailable = true;	//false means that curve can't be used
	
	private int divideCount = 60;				//divide is used to divide the animationCurve to different segments
	/// <summary>
	/// For example, keys at 0 and 2 with 60 divisions give about 0.0333 per step.
	/// </summary>
	private float divideUnitTime;		//every Divide Time length ,equals (EndTime - StartTime) / divideCount			
	
	private bool isInterpolant = false;	//whether use Mathf.Lerp

	private float[] values;	//divide values
	private float startTime;
	private float endTime;
	
	/**
	 * constructor 
	 */
	public MyCurve(AnimationCurve _curve){
		curve = _curve;
		divide ();
	}
	
	public MyCurve(AnimationCurve _curve , bool _isInterpolant){
		curve = _curve;
		isInterpolant = _isInterpolant;
		divide ();
	}
	
	public MyCurve(AnimationCurve _curve , int _divideCount){
		curve = _curve;
		divideCount = _divideCount;
		divide ();
	}

	//public constructor
	public MyCurve(AnimationCurve _curve,int _divideCount,bool _isInterpolant){
		curve = _curve;
		divideCount = _divideCount;
		isInterpolant = _isInterpolant;
		divide();
	}
	
	/**
	 * divide the curve from computed key time,save the time and it's value into array,just use this way
	 */
	private void divide(){		
		if(curve.keys.Length == 0){
			isCurveAvailable = false;	//curve is not available
			return ;
		}
		// The extra slot lets index divideCount hold the sample at the last key time itself.
		values = new float[divideCount +1 ];
		//getStart time & end time
		startTime = curve.keys[0].time;
		endTime = curve.keys[curve.keys.Length - 1].time;		
		divideUnitTime = (endTime - startTime)/divideCount;
		
		//evaluate ,save the evaluated value
		for(int i = 0 ; i < values.Length ; i ++){
			values[i] = curve.Evaluate(curve.keys[0].time + divideUnitTime * i);
		}
		
	}
	
	/**
	 * returns evaluate value from a time
	 * 
	 * evaluate value from a computing divide array / evaluate directly from the curve 
	 */
	public float evaluate(float time){
		if(!isCurveAvailable){
			return 0f;
		}
		
		//it equals that curve.time is infinity
		if(time > (endTime - 0.01f)){
			return values[divideCount];
		}
		
		//before the first key (also every time left for a curve of one key)
		if(time < startTime){
			return values[0];
		}
		 
		// Turns the time into a fractional sample index; for example, start 0, length 2, 60
		// divisions and time 0.5 give 15.
		time = (time - startTime)/getTimeLength() * divideCount;

		// With interpolation, index 15.4 blends values[15] and values[16] at 0.4; without it, the
		// index truncates to values[15].
		if(isInterpolant){	//user interplant
			int orginTime = (int)time;		
			float rate = time - orginTime;
			return Mathf.Lerp(values[orginTime] , values[orginTime + 1] , rate);
		}else{
			int orginTime = (int)time;			
			return values[orginTime];
		}
	}
	
	
	
	/**
	 * get the first time by a value(compare result is "greater" ,so it will break once find it when upside down)
	 */
	public float getFirstTimeByValue(float val){
		if(!isCurveAvailable){
			return -1f;
		}
		// Each step checks whether val lies between values[i] and values[i+1], on a rising or a
		// falling segment, and inverts that segment linearly; for example, samples 0 and 1 with a
		// step of 0.1 and val 0.25 give startTime + i * 0.1 + 0.025.
		for(int i = 0 ; i < values.Length - 1 ; i ++){
			if(val >= values[i]){
				if(val <= values[i + 1]){	//when appearing,set!	
					float timeTmp = startTime + i * divideUnitTime;	//time temp
					if(values[i + 1] == values[i]){	//flat segment: val equals both samples
						return timeTmp;
					}
					return timeTmp + (val - values[i]) / ( values[i + 1] - values[i] ) * divideUnitTime;
				}
			}else{						//from most to least
				if(val >= values[i + 1]){	//when appearing,set!					
					float timeTmp = startTime + i * divideUnitTime;	//time temp
					return timeTmp + (val - values[i]) / ( values[i + 1] - values[i] ) * divideUnitTime;
				}
			}
		}
		// Returned when no adjacent pair of samples brackets the value.
		return -1f;//not found
	}
	
	
	/**
	 * get the length of curve time
	 */
	public float getTimeLength(){
		return endTime - startTime;
	}

}
