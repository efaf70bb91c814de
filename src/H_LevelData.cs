using UnityEngine;

/// <summary>
/// Holds one level: its road sections and two matching arrays of task indices and task condition
/// values.
/// </summary>
public class H_LevelData {

	public H_SectionData[] sectionList;
	public int [] levelTaskIndexList;
	public float [] levelTaskConditionList;

	public H_LevelData(){

	}

	public H_LevelData(H_SectionData[]  _sectionList,int[] _taskList,float[] _taskConditonList){
		 sectionList = _sectionList;
		 levelTaskIndexList = _taskList;
		 levelTaskConditionList = _taskConditonList;

	}

	public override string ToString ()
	{
		// Reads sectionList.Length, so sectionList must be set; the parser sets it when the level
		// is closed.
		string s = "H_LevelData"+"\n{\n\ttaskList:"+DebugHelper.arrayToString(levelTaskIndexList)+"\n\ttaskConditonList:"+DebugHelper.arrayToString(levelTaskConditionList);
		for(int i=0;i<sectionList.Length;i++){
			s+="\n\t"+sectionList[i];
		}
		s+="\n}";
		return s ;
	}

}
