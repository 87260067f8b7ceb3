/*
 * Keeps one counter per question in an XML file at a given path, which XmlSerializer reads and
 * writes whole. CreateQNSFile resets the file to one zero entry per question, IncreaseAndSave adds
 * one to a single entry, and cargarQNS reads all counts back as integers. Every method goes
 * through Load, which opens with FileMode.Open, so the file must already exist.
 */
using System;
using System.Xml;
using System.IO;
using System.Xml.Serialization;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[XmlRoot("QuestionsNumberSeen")]
public class QuestionsNumberSeen
{
	/// <summary>
	/// Each entry serializes as &lt;QuestionNumberSeen QuestionNumberSeen="n"/&gt;, with the count
	/// stored as an attribute.
	/// </summary>
	public class QuestionNumberSeenXML
	{
		[XmlAttribute("QuestionNumberSeen")]
		public int qns;
		
		public int getQNS(){
			return qns;
		}

		public void setQNS(int _qns){
			qns = _qns;
		}
	}
	[XmlArray("ListQuestionsNumberSeen")]
	[XmlArrayItem("QuestionNumberSeen")]
	public List<QuestionNumberSeenXML> ListaQuestionNumberSeenXML = new List<QuestionNumberSeenXML>();
	
	
	public void Save(string path)
	{
		var serializer = new XmlSerializer(typeof(QuestionsNumberSeen));
		using(var stream = new FileStream(path, FileMode.Create))
		{
			serializer.Serialize(stream, this);
		}
	}
	/// <summary>
	/// Loads the file, adds one to entry questionIndex and rewrites it. An index outside the
	/// list throws, and a missing file throws from Load.
	/// </summary>
	public static void IncreaseAndSave(int questionIndex, string path)
	{
		QuestionsNumberSeen qns_xml = QuestionsNumberSeen.Load(path);

		qns_xml.ListaQuestionNumberSeenXML[questionIndex].setQNS(qns_xml.ListaQuestionNumberSeenXML[questionIndex].getQNS() + 1);
		qns_xml.Save(path);	
	}
	public static QuestionsNumberSeen Load(string path) 
	{
		var serializer = new XmlSerializer(typeof(QuestionsNumberSeen));
		using(var stream = new FileStream(path, FileMode.Open))
		{
			return serializer.Deserialize(stream) as QuestionsNumberSeen;

		}
	}
	/// <summary>
	/// Replaces the stored list with nQuestions zero entries, so three questions give three entries
	/// of 0. If counting throws, the menu switches to 0 and the error text is shown. The file is
	/// still written, with an empty list, because nQuestions stays 0.
	/// </summary>
	public static void CreateQNSFile(string path){
		int nQuestions = 0;
		try{			
			nQuestions = TestCreation.NumberOfQuestionsInArchive();
		} catch(Exception e){ 
			GameObject.Find("_Manager").GetComponent<MenuWindowManager>().ChangeMenu(0);
			GameObject.Find("ErrorText").GetComponent<Text>().text = "Error (" + e + ") reading test.";
			Debug.Log("Error (" + e + ") reading test.");
			Debug.Log("Number of questions: " + nQuestions);
		}

		List<QuestionNumberSeenXML> listaAuxiliar = new List<QuestionNumberSeenXML>();
		QuestionNumberSeenXML variable = new QuestionNumberSeenXML();
		variable.setQNS(0);
		for(int aux = 1; aux <= nQuestions; aux++){
			listaAuxiliar.Add(variable);
		}

		QuestionsNumberSeen qns_xml = QuestionsNumberSeen.Load(path);
		qns_xml.ListaQuestionNumberSeenXML = listaAuxiliar;
		qns_xml.Save(path);


	}

	/// <summary>
	/// Returns the counts in file order, so position i pairs with the questionIndex i used by
	/// IncreaseAndSave.
	/// </summary>
	public static List<int> cargarQNS(string path){
		QuestionsNumberSeen qns_xml = QuestionsNumberSeen.Load(path);
		
		List<int> listaQNS = new List<int>();
		foreach(QuestionNumberSeenXML entry in qns_xml.ListaQuestionNumberSeenXML){
			listaQNS.Add(entry.getQNS());
		}
		return listaQNS;
	}

}
