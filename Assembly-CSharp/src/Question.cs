/*
 * Turns quiz questions stored as XML into in-memory Question objects. QuestionsContainer.Load
 * looks for the XML first as a bundled Resources text asset and then as a file under the
 * persistent data path. The XmlSerializer fills QuestionXML records, whose types and media are
 * wrapped in TypesQuestionXML and MediaQuestionXML items. cargarQuestions passes each record's
 * strings to the Question constructor, which maps type, media and label names onto the nested
 * enums and logs names it does not know. Save writes a container back out in the same XML layout.
 */
using System;
using System.Xml;
using System.IO;
using System.Xml.Serialization;
using System.Collections.Generic;
using SaveFilesManager;
using UnityEngine;
using UnityEngine.Purchasing;

/// <summary>
/// Holds one question with its four answers in fixed roles, its type and media lists and a single
/// label. All state is set in the constructor, and the class has no setters.
/// </summary>
public class Question {
	/// <summary>
	/// The constructor parses these from XML by exact, case-sensitive name match. Renaming a member
	/// here means changing its switch case and every question file that uses the old name.
	/// </summary>
	public enum questionType {FANTASY, SCIFI, TERROR, COMPUTERS, SCIENCE, TECHNOLOGY, DYSTOPIA, HISTORY, ART, MYTHOLOGY, NATURALHISTORY, FICTION_CLASSIC, FICTION_NEO, SPORTS, OTAKU, OTHERS, THESIMPSONS, MARVEL};
	/// <summary>
	/// Parsed the same way as questionType, by exact name in the constructor's media switch.
	/// </summary>
	public enum questionMedia {VIDEOGAMES, FILMS, TV, LITERATURE, MANGA, ANIME, COMIC, BOARDGAMES, ROLGAMES, MUSIC, CULTURE, ANIMATION, OTHERS};
	/// <summary>
	/// A question has only one label, unlike types and media. The XML text "1984" maps to _1984
	/// because an identifier cannot start with a digit, and any unknown or missing label becomes
	/// OTHERS.
	/// </summary>
	public enum label {ASOIAF, TLOTR, _1984, DISNEY, THG, PIXAR, ALIEN, TERMINATOR, DW, HP, GHIBLI, STARWARS, TWD, SIMPSONS,
					   SERIES, CLASSICTALES,
					   SERIES_TERROR, RELIGION,
					   MITHOS_GREEK, MITHOS_ROMAN, MITHOS_CELT, MITHOS_JAPANESE, MITHOS_NORSE, MITHOS_AFRICAN, MITHOS_AMERICAN, MITHOS_ASIAN,
					   TECH_VIDEOGAMEHISTORY, SOFTWARE, HARDWARE, INTERNET, TECH_TOOLS, TECH_MUSIC, TECH_HISTORY, HISTORY_RENAISSANCE, HISTORY_ANCIENT,
					   HISTORY_DARKAGE, HISTORY_MIDDLEAGE, HISTORY_MODERNAGE, ART, PHILOSOPHY, LITERATURE, LITERATURE_SCIFI, LITERATURE_FANTASY, 
					   LITERATURE_TERROR, SHERLOCKHOLMES, GRAPHICNOVEL, COMIC, COMIC_ES, ASTERIX, TINTIN, DC, MARVEL, MANGA, FMA, DRAGONBALL, ANIME, 
					   VIDEOGAME_STRATEGY, VIDEOGAME_RPG, VIDEOGAME_MOBA, VIDEOGAME_FPS, VIDEOGAME_ACTION, NINTENDO, VIDEOGAME_TOWERDEFENSE, VIDEOGAME_PLATFORMS, VIDEOGAME_TERROR,
					   VIDEOGAME_LOGIC, VIDEOGAME_DRIVING, VIDEOGAME_MUSIC, VIDEOGAMES_SPORT,
					   FILMS_FANTASY, FILMS_ZOMBIES, FILMS_TERROR, FILMS_FICCION, FILMS_ADVENTURES, FILMS_SCIFI, FILMS_COMEDY, ACTORS, FILMS_ANIMATION,
					   SCIENCE_GEOGRAPHY, SCIENCE_PHYSICS, SCIENCE_CHEMISTRY, SCIENCE_ZOO, SYSTEMOFUNITS, SCIENCE_MATH, SCIENCE_UNIVERSE, SCIENCE_PALEON,
					   SUPERHEROES, MTG, WARHAMMER, BOARDGAMES, ROL_HISTORY, ROL_RULES,
					   MUSIC, MUSIC_POP, MUSIC_FOLK, MUSIC_ROCK, MUSIC_METAL, MUSIC_CLASSIC, MUSIC_BSO, MUSIC_THEORY, MUSIC_INSTRUMENTS,
					   SPORTS, SPORTS_FOOTBALL, SPORTS_BASKETBALL, SPORTS_MOTORCYCLING, SPORTS_SWIMMING, SPORTS_CYCLING, SPORTS_F1, SPORTS_TENNIS,
					   OTAKU, OTHERS}
	//Atributos de instancia de la clase Question
	private List<questionType> qType = new List<questionType>(); //Varias categor?as para determinar los gustos mediante quale de respuestas se ha elegido
	private List<questionMedia> qMedia = new List<questionMedia>(); //Los tipos de informaciones de una pregunta, puede ser mas de uno
	private string questionFormulation = string.Empty; //El enunciado de la Question a la que ira relacionada las anteriores
	private string answer1_Correct = string.Empty; //Respuesta correcta (debera ser la primera)
	private string answer2_Difficult = string.Empty; //Otras respuestas incorrectas que, en la lista, deberan ir por orden de dificultad (porq eran dificiles pero faciles de eliminar)
	private string answer3_Standar = string.Empty; //Respuestas con la que el concursante elegira si desconoce la respuesta
	private string answer4_Fool = string.Empty; //La respuesta mas tonta y evidente
	private int difficulty = 0; //La dificultad de la Question para seleccionarla en la lista, la dificultad debe ir de 1 a 5
	private int year = 0; //El a?o aproximado en la que se ha producido la informaci?n de la Question, puede ser un Long, pues hay del a?o 0.
	/// <summary>
	/// Set only in the constructor and shown only through ToString. It is never left unassigned,
	/// because the switch default stores OTHERS.
	/// </summary>
	private label qLabel;
	
	//Constructor
	public Question(string _questionFormulation, string _answer1, string _answer2, string _answer3, string _answer4,
	                List<TypesQuestionXML> _qType, List<MediaQuestionXML> _qMedia, int _difficulty, int _year, string _qLabel)
	{
		// Strings and ints are stored as given with no checks, so empty answers or an out-of-range
		// difficulty pass through unchanged.
		this.questionFormulation = _questionFormulation;
		this.answer1_Correct = _answer1;
		this.answer2_Difficult = _answer2;
		this.answer3_Standar = _answer3;
		this.answer4_Fool = _answer4;
		this.difficulty = _difficulty;
		this.year = _year;
		// Each name must match exactly. A name with no case, such as "scifi" in lower case or null
		// from a missing type element, is logged and skipped, so this list can end up shorter than
		// _qType or empty. A null _qType throws at Count.
		for(int a = 0; a < _qType.Count; a++){
			switch(_qType[a].getType()){
			case "FANTASY": qType.Add(Question.questionType.FANTASY); break;
			case "SCIFI": qType.Add(Question.questionType.SCIFI); break;
			case "TERROR": qType.Add(Question.questionType.TERROR); break;
			case "COMPUTERS": qType.Add(Question.questionType.COMPUTERS); break;
			case "SCIENCE": qType.Add(Question.questionType.SCIENCE); break;
			case "TECHNOLOGY": qType.Add(Question.questionType.TECHNOLOGY); break;
			case "DYSTOPIA": qType.Add(Question.questionType.DYSTOPIA); break;
			case "HISTORY": qType.Add(Question.questionType.HISTORY); break;
			case "ART": qType.Add(Question.questionType.ART); break;
			case "MYTHOLOGY": qType.Add(Question.questionType.MYTHOLOGY); break;
			case "NATURALHISTORY": qType.Add(Question.questionType.NATURALHISTORY); break;
			case "FICTION_CLASSIC": qType.Add(Question.questionType.FICTION_CLASSIC); break;
			case "FICTION_NEO": qType.Add(Question.questionType.FICTION_NEO); break;
			case "SPORTS": qType.Add(Question.questionType.SPORTS); break;
			case "OTAKU": qType.Add(Question.questionType.OTAKU); break;
			case "THESIMPSONS": qType.Add(Question.questionType.THESIMPSONS);break;
			case "MARVEL": qType.Add(Question.questionType.MARVEL);break;
			case "OTHERS": qType.Add(Question.questionType.OTHERS); break;
			default: Debug.Log("Question type error: " + _qType[a].getType());break;
			}
		}
		// Follows the same rule as the types loop: unknown or null media names are logged and
		// dropped.
		for(int b = 0; b < _qMedia.Count; b++){
			switch(_qMedia[b].getMedia()){
			case "VIDEOGAMES": qMedia.Add(Question.questionMedia.VIDEOGAMES); break;
			case "FILMS": qMedia.Add(Question.questionMedia.FILMS); break;
			case "TV": qMedia.Add(Question.questionMedia.TV); break;
			case "LITERATURE": qMedia.Add(Question.questionMedia.LITERATURE); break;
			case "MANGA": qMedia.Add(Question.questionMedia.MANGA); break;
			case "ANIME": qMedia.Add(Question.questionMedia.ANIME); break;
			case "COMIC": qMedia.Add(Question.questionMedia.COMIC); break;
			case "BOARDGAMES": qMedia.Add(Question.questionMedia.BOARDGAMES); break;
			case "ROLGAMES": qMedia.Add(Question.questionMedia.ROLGAMES); break;
			case "MUSIC": qMedia.Add(Question.questionMedia.MUSIC); break;
			case "CULTURE": qMedia.Add(Question.questionMedia.CULTURE); break;
			case "ANIMATION": qMedia.Add(Question.questionMedia.ANIMATION); break;
			case "OTHERS": qMedia.Add(Question.questionMedia.OTHERS); break;
			default: Debug.Log("Question media error: " + _qMedia[b].getMedia());break;
			}
		}
		// A null or unknown label, for example from a missing label element, falls through to the
		// default. The default logs the value and stores OTHERS.
		switch(_qLabel){
		case "ASOIAF": qLabel = Question.label.ASOIAF; break;
		case "TLOTR": qLabel = Question.label.TLOTR; break;
		case "HP": qLabel = Question.label.HP; break;
		// Matches the digit-leading text "1984" and stores the underscored member.
		case "1984": qLabel = Question.label._1984; break;
		case "DISNEY": qLabel = Question.label.DISNEY; break;
		case "GHIBLI": qLabel = Question.label.GHIBLI; break;
		case "STARWARS": qLabel = Question.label.STARWARS; break;
		case "TWD": qLabel = Question.label.TWD; break;
		case "SIMPSONS": qLabel = Question.label.SIMPSONS; break;
		case "ALIEN": qLabel = Question.label.ALIEN; break;
		case "TERMINATOR": qLabel = Question.label.TERMINATOR; break;
		case "CLASSICTALES": qLabel = Question.label.CLASSICTALES; break;
		case "RELIGION": qLabel = Question.label.RELIGION; break;
		case "MITHOS_GREEK": qLabel = Question.label.MITHOS_GREEK; break;
		case "MITHOS_ROMAN": qLabel = Question.label.MITHOS_ROMAN; break;
		case "MITHOS_CELT": qLabel = Question.label.MITHOS_CELT; break;
		case "MITHOS_JAPANESE": qLabel = Question.label.MITHOS_JAPANESE; break;
		case "MITHOS_NORSE": qLabel = Question.label.MITHOS_NORSE; break;
		case "MITHOS_AFRICAN": qLabel = Question.label.MITHOS_AFRICAN; break;
		case "MITHOS_AMERICAN": qLabel = Question.label.MITHOS_AMERICAN; break;
		case "MITHOS_ASIAN": qLabel = Question.label.MITHOS_ASIAN; break;
		case "HISTORY_RENAISSANCE": qLabel = Question.label.HISTORY_RENAISSANCE; break;
		case "HISTORY_ANCIENT": qLabel = Question.label.HISTORY_ANCIENT; break;
		case "HISTORY_DARKAGE": qLabel = Question.label.HISTORY_DARKAGE; break;
		case "HISTORY_MIDDLEAGE": qLabel = Question.label.HISTORY_MIDDLEAGE; break;
		case "HISTORY_MODERNAGE": qLabel = Question.label.HISTORY_MODERNAGE; break;
		case "ART": qLabel = Question.label.ART; break;
		case "PHILOSOPHY": qLabel = Question.label.PHILOSOPHY; break;
		case "LITERATURE": qLabel = Question.label.LITERATURE; break;
		case "LITERATURE_SCIFI": qLabel = Question.label.LITERATURE_SCIFI; break;
		case "LITERATURE_TERROR": qLabel = Question.label.LITERATURE_TERROR; break;
		case "LITERATURE_FANTASY": qLabel = Question.label.LITERATURE_FANTASY; break;
		case "SHERLOCKHOLMES": qLabel = Question.label.SHERLOCKHOLMES; break;
		case "GRAPHICNOVEL": qLabel = Question.label.GRAPHICNOVEL; break;
		case "ANIME": qLabel = Question.label.ANIME; break;
		case "COMIC": qLabel = Question.label.COMIC; break;
		case "COMIC_ES": qLabel = Question.label.COMIC_ES; break;
		case "ASTERIX": qLabel = Question.label.ASTERIX; break;
		case "TINTIN": qLabel = Question.label.TINTIN; break;
		case "DC": qLabel = Question.label.DC; break;
		case "MARVEL": qLabel = Question.label.MARVEL; break;
		case "MANGA": qLabel = Question.label.MANGA; break;
		case "FMA": qLabel = Question.label.FMA; break;
		case "DRAGONBALL": qLabel = Question.label.DRAGONBALL; break;
		case "THG": qLabel = Question.label.THG; break;
		case "ACTORS": qLabel = Question.label.ACTORS; break;
		case "FILMS_FANTASY": qLabel = Question.label.FILMS_FANTASY; break;
		case "FILMS_ZOMBIES": qLabel = Question.label.FILMS_ZOMBIES; break;
		case "FILMS_FICCION": qLabel = Question.label.FILMS_FICCION; break;
		case "FILMS_ADVENTURES": qLabel = Question.label.FILMS_ADVENTURES; break;
		case "FILMS_SCIFI": qLabel = Question.label.FILMS_SCIFI; break;
		case "FILMS_COMEDY": qLabel = Question.label.FILMS_COMEDY; break;
		case "FILMS_ANIMATION": qLabel = Question.label.FILMS_ANIMATION; break;
		case "PIXAR": qLabel = Question.label.PIXAR; break;
		case "SERIES": qLabel = Question.label.SERIES; break;
		case "SERIES_TERROR": qLabel = Question.label.SERIES_TERROR; break;
		case "SOFTWARE": qLabel = Question.label.SOFTWARE; break;
		case "HARDWARE": qLabel = Question.label.HARDWARE; break;
		case "INTERNET": qLabel = Question.label.INTERNET; break;
		case "TECH_VIDEOGAMEHISTORY": qLabel = Question.label.TECH_VIDEOGAMEHISTORY; break;
		case "TECH_TOOLS": qLabel = Question.label.TECH_TOOLS; break;
		case "TECH_MUSIC": qLabel = Question.label.TECH_MUSIC; break;
		case "TECH_HISTORY": qLabel = Question.label.TECH_HISTORY; break;
		case "DW": qLabel = Question.label.DW; break;
		case "VIDEOGAME_STRATEGY": qLabel = Question.label.VIDEOGAME_STRATEGY; break;
		case "VIDEOGAME_DRIVING": qLabel = Question.label.VIDEOGAME_DRIVING; break;
		case "VIDEOGAME_MUSIC": qLabel = Question.label.VIDEOGAME_MUSIC; break;
		case "VIDEOGAMES_SPORT": qLabel = Question.label.VIDEOGAMES_SPORT; break;
		case "VIDEOGAME_RPG": qLabel = Question.label.VIDEOGAME_RPG; break;
		case "VIDEOGAME_MOBA": qLabel = Question.label.VIDEOGAME_MOBA; break;
		case "VIDEOGAME_FPS": qLabel = Question.label.VIDEOGAME_FPS; break;
		case "VIDEOGAME_ACTION": qLabel = Question.label.VIDEOGAME_ACTION; break;
		case "NINTENDO": qLabel = Question.label.NINTENDO; break;
		case "VIDEOGAME_TOWERDEFENSE": qLabel = Question.label.VIDEOGAME_TOWERDEFENSE; break;
		case "VIDEOGAME_PLATFORMS": qLabel = Question.label.VIDEOGAME_PLATFORMS; break;
		case "VIDEOGAME_TERROR": qLabel = Question.label.VIDEOGAME_TERROR; break;
		case "VIDEOGAME_LOGIC": qLabel = Question.label.VIDEOGAME_LOGIC; break;
		case "FILMS_TERROR": qLabel = Question.label.FILMS_TERROR; break;
		case "SUPERHEROES": qLabel = Question.label.SUPERHEROES; break;
		case "MTG": qLabel = Question.label.MTG; break;
		case "WARHAMMER": qLabel = Question.label.WARHAMMER; break;
		case "BOARDGAMES": qLabel = Question.label.BOARDGAMES; break;
		case "ROL_HISTORY": qLabel = Question.label.ROL_HISTORY; break;
		case "ROL_RULES": qLabel = Question.label.ROL_RULES; break;
		case "SCIENCE_GEOGRAPHY": qLabel = Question.label.SCIENCE_GEOGRAPHY; break;
		case "SCIENCE_PHYSICS": qLabel = Question.label.SCIENCE_PHYSICS; break;
		case "SCIENCE_CHEMISTRY": qLabel = Question.label.SCIENCE_CHEMISTRY; break;
		case "SCIENCE_ZOO": qLabel = Question.label.SCIENCE_ZOO; break;
		case "SCIENCE_MATH": qLabel = Question.label.SCIENCE_MATH; break;
		case "SCIENCE_UNIVERSE": qLabel = Question.label.SCIENCE_UNIVERSE; break;
		case "SCIENCE_PALEON": qLabel = Question.label.SCIENCE_PALEON; break;
		case "SYSTEMOFUNITS": qLabel = Question.label.SYSTEMOFUNITS; break;
		case "MUSIC": qLabel = Question.label.MUSIC; break;
		case "MUSIC_POP": qLabel = Question.label.MUSIC_POP; break;
		case "MUSIC_FOLK": qLabel = Question.label.MUSIC_FOLK; break;
		case "MUSIC_ROCK": qLabel = Question.label.MUSIC_ROCK; break;
		case "MUSIC_METAL": qLabel = Question.label.MUSIC_METAL; break;
		case "MUSIC_BSO": qLabel = Question.label.MUSIC_BSO; break;
		case "MUSIC_CLASSIC": qLabel = Question.label.MUSIC_CLASSIC; break;
		case "MUSIC_THEORY": qLabel = Question.label.MUSIC_THEORY; break;
		case "MUSIC_INSTRUMENTS": qLabel = Question.label.MUSIC_INSTRUMENTS; break;
		case "SPORTS": qLabel = Question.label.SPORTS; break;
		case "SPORTS_FOOTBALL": qLabel = Question.label.SPORTS_FOOTBALL; break;
		case "SPORTS_BASKETBALL": qLabel = Question.label.SPORTS_BASKETBALL; break;
		case "SPORTS_MOTORCYCLING": qLabel = Question.label.SPORTS_MOTORCYCLING; break;
		case "SPORTS_CYCLING": qLabel = Question.label.SPORTS_CYCLING; break;
		case "SPORTS_TENNIS": qLabel = Question.label.SPORTS_TENNIS; break;
		case "SPORTS_F1": qLabel = Question.label.SPORTS_F1; break;
		case "SPORTS_SWIMMING": qLabel = Question.label.SPORTS_SWIMMING; break;
		case "OTAKU": qLabel = Question.label.OTAKU; break;
		case "OTHERS": qLabel = Question.label.OTHERS; break;
			// The angle brackets expose stray whitespace in the log: " HP" matches no case and is
			// logged as < HP>.
			default: Debug.Log("Question label error: <" + _qLabel + ">");qLabel = Question.label.OTHERS;break;
		}


	}

	/// <summary>
	/// Builds a multi-line, tab-indented dump for logging: the question, the four answers by role,
	/// each list with its count and numbered entries, then difficulty, year and label. For a
	/// question with the single type SCIFI, the types part is "Question Types (1): " followed by a
	/// line " Type 0: SCIFI".
	/// </summary>
	public override string ToString(){
		string questionText=string.Empty;
		questionText += "Question: " + questionFormulation;
		questionText += "\n\tAnswer 1 (Correct One): " + answer1_Correct;
		questionText += "\n\tAnswer 2 (Difficult One): " + answer2_Difficult;
		questionText += "\n\tAnswer 3 (Standar One): " + answer3_Standar;
		questionText += "\n\tAnswer 4 (Fool One): " + answer4_Fool;
		questionText += "\n\tQuestion Types (" + qType.Count + "): ";
		for(int a = 0; a < qType.Count; a++){
			questionText += "\n\t Type " + a + ": " + qType[a];
		}
		questionText += "\n\tQuestion Media (" + qMedia.Count + "): ";
		for(int a = 0; a < qMedia.Count; a++){
			questionText += "\n\t Type " + a + ": " + qMedia[a];
		}
		questionText += "\n\tDifficulty: " + difficulty;
		questionText += "\n\tYear: " + year;
		questionText += "\n\tLabel: " + qLabel;
		return questionText;
	}	


	//Metodos
	public string GetQuestion(){
		return questionFormulation;
	}
	public string GetAnswerCorrect(){
		return answer1_Correct;
	}
	public string GetAnswerDifficult(){
		return answer2_Difficult;
	}
	public string GetAnswerStandar(){
		return answer3_Standar;
	}
	public string GetAnswerFool(){
		return answer4_Fool;
	}
	public int GetQuestionDifficulty(){
		return difficulty;
	}
	public int GetQuestionYear(){
		return year;
	}

	/// <summary>
	/// Returns the internal list itself, so changes a caller makes alter this question.
	/// </summary>
	public List<questionType> GetQuestionTypes(){
		return qType;
	}
	/// <summary>
	/// Also the live internal list, not a copy.
	/// </summary>
	public List<questionMedia> GetQuestionMedia(){
		return qMedia;
	}

}

/// <summary>
/// Root of the question XML: a QuestionsCollection element wrapping a ListaQuestions array, whose
/// Question items are each read into a QuestionXML.
/// </summary>
[XmlRoot("QuestionsCollection")]
public class QuestionsContainer
{

	[XmlArray("ListaQuestions")]
	[XmlArrayItem("Question")]
	public List<QuestionXML> ListaQuestionsXML = new List<QuestionXML>();

	/// <summary>
	/// FileMode.Create overwrites an existing file or creates a new one. The directory must already
	/// exist, or the FileStream throws.
	/// </summary>
	public void Save(string path)
	{
		var serializer = new XmlSerializer(typeof(QuestionsContainer));
		using(var stream = new FileStream(path, FileMode.Create))
		{
			serializer.Serialize(stream, this);
		}
	}

	/// <summary>
	/// Lookup order matters: a bundled asset wins over a persistent-data file of the same name, so
	/// that file is ignored while the asset exists. For qFileName "test", it tries the Resources
	/// path "Questions/test" (no extension), then persistentDataPath + "/Questions/test.xml".
	/// Malformed XML in either source makes Deserialize throw.
	/// </summary>
	public static QuestionsContainer Load( string qFileName) 
	{
		//Comprobamos si existe el archivo original
		TextAsset Questions_XML = Resources.Load<TextAsset>("Questions/" + qFileName);
		if(Questions_XML != null){

			var serializer = new XmlSerializer(typeof(QuestionsContainer));
			using(var stream = new StringReader(Questions_XML.ToString()))
			{
				return serializer.Deserialize(stream) as QuestionsContainer;
			}
		}else if(File.Exists(Application.persistentDataPath + "/Questions/" + qFileName + ".xml")) 
		{
			var serializer = new XmlSerializer(typeof(QuestionsContainer));
			// The using block closes the file even when Deserialize throws.
			using(var stream = new FileStream(Application.persistentDataPath + "/Questions/" + qFileName + ".xml", FileMode.Open))
			{
				return serializer.Deserialize( stream ) as QuestionsContainer;
			}
		}else{
			//Si no encuentra ninguno de los dos retorna un Container vacio
			return new QuestionsContainer();
		}
	}

	/// <summary>
	/// Converts every loaded record into a Question in document order. When neither source exists,
	/// Load returns an empty container, so this returns an empty list rather than null.
	/// </summary>
	public static List<Question> cargarQuestions(string qFileName){
		QuestionsContainer questionsContainer = QuestionsContainer.Load(qFileName);

		List<Question> listaPreguntas = new List<Question>();
		foreach(QuestionXML questionInList in questionsContainer.ListaQuestionsXML){
			listaPreguntas.Add(new Question(questionInList.getQuestion(), questionInList.getAnswer1(),
			                                questionInList.getAnswer2(), questionInList.getAnswer3(),
			                                questionInList.getAnswer4(), 
			                                questionInList.getTypesList(), questionInList.getMediaList(),
			                                questionInList.getDifficulty(), questionInList.getYear(),
			                                questionInList.getLabel()));
		}
		return listaPreguntas;
	}

	/// <summary>
	/// Parses XML already held in memory and skips both lookups. The text must use the
	/// QuestionsCollection root, or Deserialize throws.
	/// </summary>
	public static QuestionsContainer LoadFromText(string text) 
	{
		var serializer = new XmlSerializer(typeof(QuestionsContainer));
		return serializer.Deserialize(new StringReader(text)) as QuestionsContainer;
	}
}


/// <summary>
/// Serialized form of one question. Values stay as text, so the Question constructor decides how
/// names map to enums. The answers, difficulty, year and label are child elements of each Question
/// item.
/// </summary>
public class QuestionXML
{
	/// <summary>
	/// The question text is read from an attribute of the Question element, while the other scalar
	/// fields are child elements.
	/// </summary>
	[XmlAttribute("question")]
	public string question;
	[XmlElement("answer1_correct")]
	public string answer1_correct;
	[XmlElement("answer2_difficult")]
	public string answer2_difficult;
	[XmlElement("answer3_standar")]
	public string answer3_standar;
	[XmlElement("answer4_fool")]
	public string answer4_fool;
	
	/// <summary>
	/// Each entry is written as &lt;Type&gt;&lt;type&gt;SCIFI&lt;/type&gt;&lt;/Type&gt;: the item
	/// element wraps the inner type element of TypesQuestionXML.
	/// </summary>
	[XmlArray("ListaTypes")]
	[XmlArrayItem("Type")]
	public List<TypesQuestionXML> listaTypes = new List<TypesQuestionXML>();
	
	/// <summary>
	/// If the element is absent, this stays 0, and the constructor stores that 0 unchanged.
	/// </summary>
	[XmlElement("difficulty")]
	public int difficulty;
	
	[XmlElement("year")]
	public int year;

	[XmlArray("ListaMedia")]
	[XmlArrayItem("Media")]
	public List<MediaQuestionXML> listaMedia = new List<MediaQuestionXML>();

	/// <summary>
	/// Kept as text. A missing element leaves null, which the constructor turns into OTHERS.
	/// </summary>
	[XmlElement("label")]
	public string label;
	
	public string getQuestion(){
		return question;
	}
	public string getAnswer1(){
		return answer1_correct;
	}
	public string getAnswer2(){
		return answer2_difficult;
	}
	public string getAnswer3(){
		return answer3_standar;
	}
	public string getAnswer4(){
		return answer4_fool;
	}
	public List<TypesQuestionXML>  getTypesList(){
		return listaTypes;
	}
	public List<MediaQuestionXML> getMediaList(){
		return listaMedia;
	}
	public int getDifficulty(){
		return difficulty;
	}
	public int getYear(){
		return year;
	}
	
	public string getLabel(){
		return label;
	}
}

/// <summary>
/// This wrapper gives each list item its own inner type element, whose text is the enum name.
/// </summary>
public class TypesQuestionXML{
	[XmlElement("type")]
	public string type;
	
	public string getType(){
		return type;
	}
}

/// <summary>
/// Uses the same wrapper shape for media:
/// &lt;Media&gt;&lt;media&gt;FILMS&lt;/media&gt;&lt;/Media&gt;.
/// </summary>
public class MediaQuestionXML{
	[XmlElement("media")]
	public string media;

	public string getMedia(){
		return media;
	}
}
