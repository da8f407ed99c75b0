/*
 * Editor asset that holds a list of GradeInfo rows, created from the asset menu.
 */
using UnityEngine;
using System.Collections.Generic;

[CreateAssetMenu(menuName = "_只读配置文件/等级信息")]
public class GradeInfoConfigs : ScriptableObject
{
	public  List<GradeInfo> grades = new List<GradeInfo>();
	
}
