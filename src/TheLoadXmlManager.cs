/*
 * Reads level layouts from XML text assets under Resources, and reads or writes per-world progress
 * files in persistent storage. The level loader fills a TheLevel with one TheWave per wave node,
 * and one TheRoad per child of that wave, taken from the child's name, road and number attributes.
 * TheIndexLevelManager.INDEX_WORKD picks which world's resource is read. The star and label
 * helpers treat each root child as one level, with the label in its first child and the stars in
 * its second, and the save methods write a list back by position.
 */
using UnityEngine;
using System.Xml;
using System.Collections.Generic;

public class TheLoadXmlManager : MonoBehaviour {

	public static void LoadDataLevelfromXml(TheLevel pLevel){
		XmlDocument xmlDoc = new XmlDocument ();
		// Turns off resolution of external entities and DTDs while parsing.
		xmlDoc.XmlResolver = null;
		TextAsset textAsset;
		// A missing resource leaves textAsset null, so the next line throws; the catch logs the
		// path and rethrows.
		try{
			textAsset = Resources.Load(PathOfDataGame(), typeof(TextAsset)) as TextAsset;	
			xmlDoc.LoadXml(textAsset.text);
		}catch{
			Debug.LogError("Can't load the level data: " + PathOfDataGame());
			throw;
		}
		XmlElement nodeOfLevel = xmlDoc.DocumentElement;

		// pLevel.m_iLevel indexes root children from 0, so level 0 is the first child.
		XmlNode myLevel = nodeOfLevel.ChildNodes[pLevel.m_iLevel];
		pLevel.m_iNumOfWaveOnThisLevel = myLevel.ChildNodes.Count;
		for(int i=0; i<pLevel.m_iNumOfWaveOnThisLevel; i++){
			XmlNode EachWave = myLevel.ChildNodes[i];
			TheWave thisWave = new TheWave();
			thisWave.Init();
			thisWave.m_iTotalRoad = EachWave.ChildNodes.Count;
			for(int j=0; j<thisWave.m_iTotalRoad;j++){
				TheRoad thisRoad = new TheRoad();
				thisRoad.Init();
				thisRoad.m_NameEnemy = EachWave.ChildNodes[j].Attributes["name"].InnerText;
				// int.Parse throws if the road or number attribute is not a whole number.
				thisRoad.m_iIdOfRoad = int.Parse(EachWave.ChildNodes[j].Attributes["road"].InnerText);
				thisRoad.m_iNumberEnemy = int.Parse(EachWave.ChildNodes[j].Attributes["number"].InnerText);
				thisWave.m_theRoad.Add(thisRoad);
			}
			pLevel.m_listTheWave.Add(thisWave);
		}
		Debug.Log("Load Level Done !!!");
	}

	public static void LoadStarWorldfromXml(List<int> pList, int pIndexOfWorld){
		// The list is cleared first, so afterwards index i holds the stars of level node i.
		pList.Clear();
		XmlDocument xmlDoc = new XmlDocument ();
		xmlDoc.XmlResolver = null;
		xmlDoc.Load(PathOfUserData(pIndexOfWorld));
		XmlElement nodeOfLevel = xmlDoc.DocumentElement;
		for(int i=0; i<nodeOfLevel.ChildNodes.Count;i++){
			pList.Add(int.Parse(nodeOfLevel.ChildNodes[i].ChildNodes[1].InnerText));
		}
	}

	public static void LoadLabelDiffcuftfromXml(List<int> pList, int pIndexOfWorld){
		pList.Clear();
		XmlDocument xmlDoc = new XmlDocument ();
		xmlDoc.XmlResolver = null;
		xmlDoc.Load(PathOfUserData(pIndexOfWorld));
		XmlElement nodeOfLevel = xmlDoc.DocumentElement;
		for(int i=0; i<nodeOfLevel.ChildNodes.Count;i++){
			pList.Add(int.Parse(nodeOfLevel.ChildNodes[i].ChildNodes[0].InnerText));
		}
	}

	public static void SaveStarWorldToXml(List<int> pList){
		XmlDocument xmlDoc = new XmlDocument();
		xmlDoc.XmlResolver = null;
		xmlDoc.Load(PathOfUserData(TheIndexLevelManager.INDEX_WORKD));
		XmlElement nodeOfLevel = xmlDoc.DocumentElement;
		// pList needs at least one entry per level node, in the same order; both save methods
		// write to the current world's file.
		for (int i = 0; i < nodeOfLevel.ChildNodes.Count; i++)
		{
			nodeOfLevel.ChildNodes[i].ChildNodes[1].InnerText = pList[i].ToString();
		}
		xmlDoc.Save(PathOfUserData(TheIndexLevelManager.INDEX_WORKD));
		Debug.Log("SAVE STAR DONE !");
	}
	
	public static void SaveLabelDiffcuftToXml(List<int> pList){
		XmlDocument xmlDoc = new XmlDocument();
		xmlDoc.XmlResolver = null;
		xmlDoc.Load(PathOfUserData(TheIndexLevelManager.INDEX_WORKD));
		XmlElement nodeOfLevel = xmlDoc.DocumentElement;
		for (int i = 0; i < nodeOfLevel.ChildNodes.Count; i++)
		{
			nodeOfLevel.ChildNodes[i].ChildNodes[0].InnerText = pList[i].ToString();
		}
		xmlDoc.Save(PathOfUserData(TheIndexLevelManager.INDEX_WORKD));
		Debug.Log("SAVE STAR DONE !");
	}

	private static string PathOfDataGame(){
		switch(TheIndexLevelManager.INDEX_WORKD){
			case 0: return ThePathDataManager.m_strPathWorld_1;
			case 1: return ThePathDataManager.m_strPathWorld_2;
			case 2: return ThePathDataManager.m_strPathWorld_3;
			case 3: return ThePathDataManager.m_strPathWorld_4;
			case 4: return ThePathDataManager.m_strPathWorld_5;
			case 5: return ThePathDataManager.m_strPathWorld_6;
		}
		// World indexes outside 0–5 fall through to string.Empty.
		return string.Empty;
	}

	private static string PathOfUserData(int pIndexWorld){
		switch(pIndexWorld){
			case 0: return ThePathDataManager.m_UserData_World_1;
			case 1: return ThePathDataManager.m_UserData_World_2;
			case 2: return ThePathDataManager.m_UserData_World_3;
			case 3: return ThePathDataManager.m_UserData_World_4;
			case 4: return ThePathDataManager.m_UserData_World_5;
			case 5: return ThePathDataManager.m_UserData_World_6;
		}
		return string.Empty;
	}
}
