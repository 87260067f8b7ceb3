/*
 * Builds and steps through a quiz test. CrearTest loads every question for the current language,
 * pairs each with its times-seen count from QNS.xml, and filters by difficulty, year, history and
 * mythology flags, and included categories. It then stores the survivors ordered from least to
 * most seen. GetNextQuestion reads the front of listQuestionsWithIndex and bumps its seen count,
 * while the ManageNextQuestion methods and SkipQuestion remove that front entry. The filter
 * settings come from one of three modes, and lastTestMode lets GetNextQuestion rebuild the queue
 * when it runs dry.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Linq;
using System;
using CompleteProject;
using System.Reflection;

public class TestCreation : MonoBehaviour
{

    /// <summary>
    /// Queue of questions for the current test; element [0] is the one being asked, and CrearTest
    /// replaces the whole list.
    /// </summary>
    private List<QuestionIndex> listQuestionsWithIndex = new List<QuestionIndex>();
    private QuestionsContainer questionsContainer;
    

	public PersistentInfo persistent_info;
	public MenuWindowManager mwm;
    public ShowQuestionManager sqm;
    public DownloadImage di;

    public bool imageTesting;

    public GameObject specialTestWindow;
    public GameObject specialTestWindow2;


    /// <summary>
    /// 4 accepts any difficulty in the CrearTest filter; any other value keeps only questions of
    /// exactly that difficulty.
    /// </summary>
    private int questionsDifficulty = 4;

    /// <summary>
    /// 0 removes the lower year bound in the filter, so every year up to yearTo passes the year
    /// check.
    /// </summary>
    private int yearFrom;

    /// <summary>
    /// Mode (0, 1 or 2) of the last recognised CrearTest call, reused when GetNextQuestion rebuilds
    /// an empty queue; it starts at 0 and an unknown mode leaves it unchanged.
    /// </summary>
    private int lastTestMode;

    private int yearTo = 2016;

    /// <summary>
    /// When 1, questions tagged HISTORY pass the year check whatever their year;
    /// customGame_mythology does the same for MYTHOLOGY.
    /// </summary>
    private int customGame_history = 1;

    private int customGame_mythology = 1;


    /// <summary>
    /// Advances to the next question unless persistent_info reports a continuable test about to
    /// end; in that case it only shows the continue frame and leaves the queue untouched.
    /// </summary>
    public void ManageNextQuestion ()
    {
        if(persistent_info.IsATestThatCouldContinueAndIsGoingToEnd()){
            sqm.ShowContinueFrame();
        }
        else {
            Debug.Log ("Next question...");
            persistent_info.SetNextTeam ();
            persistent_info.SetNextQuestion ();
            // The queue must hold at least one entry here, since [0] on an empty list throws
            // ArgumentOutOfRangeException.
            listQuestionsWithIndex.Remove(listQuestionsWithIndex[0]);

            if (persistent_info.IsThisTestEnded ()) {
                // Menu 10 when the test has ended; otherwise menu 5 for a single team and menu 3
                // for several.
                mwm.ChangeMenu (10);
            } else {
                if (persistent_info.GetNumberOfTeams () == 1) {
                    mwm.ChangeMenu (5);
                } else {
                    mwm.ChangeMenu (3);
                }
            }
        }
    }

    /// <summary>
    /// Same advance as ManageNextQuestion with the continue-frame check left out, so it always
    /// moves on.
    /// </summary>
    public void ManageNextQuestionWithoutContinue (){
            Debug.Log ("Next question...");
            persistent_info.SetNextTeam ();
            persistent_info.SetNextQuestion ();
            listQuestionsWithIndex.Remove(listQuestionsWithIndex[0]);

            if (persistent_info.IsThisTestEnded ()) {
                mwm.ChangeMenu (10);
            } else {
                if (persistent_info.GetNumberOfTeams () == 1) {
                    mwm.ChangeMenu (5);
                } else {
                    mwm.ChangeMenu (3);
                }
            }

    }

    /// <summary>
    /// Advances like ManageNextQuestionWithoutContinue, but shows the outcome by activating the
    /// special windows instead of changing menus.
    /// </summary>
    public void ManageNextQuestionSpecialTest(){
        Debug.Log ("Next question...");
        persistent_info.SetNextTeam ();
        persistent_info.SetNextQuestion ();
        listQuestionsWithIndex.Remove(listQuestionsWithIndex[0]);

        if (persistent_info.IsThisTestEnded ()) {
            specialTestWindow2.SetActive(true);
            specialTestWindow2.GetComponent<EndOfGameShowManager>().ShowEndOfGame();
        } else {
            if (persistent_info.GetNumberOfTeams () == 1) {
                specialTestWindow.SetActive(true);
                specialTestWindow.GetComponent<ResumeShowManager>().ShowResumeFor1();
            } else {
                specialTestWindow.SetActive(true);
                specialTestWindow.GetComponent<ResumeShowManager>().ShowResumeFor1();
            }

        }
    
    }

    /// <summary>
    /// Drops the front question without advancing the team or question counters in persistent_info;
    /// the queue must not be empty.
    /// </summary>
    public void SkipQuestion(){
        Debug.Log ("Skipping question...");
        listQuestionsWithIndex.Remove(listQuestionsWithIndex[0]);
    }

	/// <summary>
	/// True while the queue holds a question; CheckIfThereIsNextQuestion gives the same answer.
	/// </summary>
	public bool IsThereMoreQuestions (){

        if(listQuestionsWithIndex.Count ==0) return false;

        return true;
	}

	/// <summary>
	/// Returns the front question without removing it, leaving removal to the ManageNextQuestion
	/// methods and SkipQuestion. Each call increments that question's seen count in QNS.xml, so two
	/// calls before an advance count it twice.
	/// </summary>
	public Question GetNextQuestion (){

        if(listQuestionsWithIndex.Count ==0) {
            Debug.Log ("LIST OF QUESTIONS ENDED!!!!");
            // Rebuilds the queue in the last mode, then retries on the new queue. A rebuild that
            // finds no question ends the test, as the resume screen does, and gives null.
            CrearTest(lastTestMode);
            if (listQuestionsWithIndex.Count == 0) {
                persistent_info.SetEndOfTestNoMoreQuestions ();
                mwm.ChangeMenu (10);
                return null;
            }
            // The recursive call now finds a nonempty queue and takes the else branch, so it
            // recurses at most once.
            return GetNextQuestion();
        }
        else{
            // The id is the question's position in the combined list built by CrearTest; for
            // example, id 7 updates the count kept for the question at position 7.
            QuestionsNumberSeen.IncreaseAndSave (listQuestionsWithIndex[0].id, Application.persistentDataPath +"/QNS.xml");
            return listQuestionsWithIndex [0].question;
        }		
	}


    public bool CheckIfThereIsNextQuestion(){ 

        if(listQuestionsWithIndex.Count ==0){
            return false; 
        }

        return true;
    }


    /// <summary>
    /// Mode 1 reads every filter value from the stored configuration; int.Parse throws if any
    /// stored value is not an integer string.
    /// </summary>
    private void SetTestConfiguration(){

        questionsDifficulty = int.Parse(Configuracion.getConfig ("customGame_questionsDifficulty"));
        yearFrom = int.Parse(Configuracion.getConfig ("customGame_yearFrom"));
        yearTo = int.Parse(Configuracion.getConfig ("customGame_yearTo"));
        customGame_history = int.Parse(Configuracion.getConfig ("customGame_history"));
        customGame_mythology = int.Parse(Configuracion.getConfig ("customGame_mythology"));

    }

    /// <summary>
    /// Mode 2 takes only the difficulty from persistent_info. With yearFrom 0 there is no lower
    /// year bound, and both flags at 1 let every history and mythology question through the year
    /// check.
    /// </summary>
    private void SetTestCampaign(){

        questionsDifficulty = persistent_info.GetCampaignDifficulty();
        yearFrom = 0;
        yearTo = 2016;
        customGame_history = 1;
        customGame_mythology = 1;

    }
    /// <summary>
    /// Mode 0 uses the same open year and flag settings as mode 2, with the difficulty taken from
    /// GetFastTestDifficulty.
    /// </summary>
    private void SetTestPredef(){

        questionsDifficulty = persistent_info.GetFastTestDifficulty();
        Debug.Log ("Fast test difficulty = "+questionsDifficulty);
        yearFrom = 0;
        yearTo = 2016;
        customGame_history = 1;
        customGame_mythology = 1;

    }

    /// <summary>
    /// _custom selects the filter settings: 1 uses SetTestConfiguration, 2 SetTestCampaign, and 0
    /// SetTestPredef. Any other value logs an error and keeps the previous filter fields and
    /// lastTestMode.
    /// </summary>
    public void CrearTest (int _custom)
	{
        
		// Banner, loading canvas and achievements come before any question work; LoadingCanvasEnd
		// closes the canvas at the end.
		persistent_info.CreateBanner ();

        Debug.Log ("Creating test....");
        mwm.LoadingCanvasStart (1);
        
        persistent_info.LoadAchievements();
        
        // Cleared first, so nothing from the previous round survives. The mode read next also sets
        // lastTestMode, which a later rebuild reuses.
        listQuestionsWithIndex = new List<QuestionIndex>();

        //_custom es la identificació de quin tipus de test comencem
        if (_custom == 1) {          SetTestConfiguration(); lastTestMode = 1;} 
        else if (_custom == 2) {    SetTestCampaign(); lastTestMode = 2;}
        else if (_custom == 0) {     SetTestPredef();    lastTestMode = 0;}
        else Debug.Log ("_custom game selection error: "+_custom);
        
        //carreguem la llista "qn"
        // QNS holds one times-seen count per question, by position in the combined list built
        // below.
        List<int> qn = QuestionsNumberSeen.cargarQNS (Application.persistentDataPath + "/QNS.xml");

        //carreguem la llista de preguntes segons l'idioma seleccionat
        string lang = Configuracion.getConfig ("language");
        // An unknown language leaves the base list empty, but the extra files below are still
        // loaded with that language as suffix.
        List<Question> listaQuestions = new List<Question> ();
        switch (lang) {
        case "es-SP":
            listaQuestions = QuestionsContainer.cargarQuestions ("1_esSP");
            break;
        case "en-UK":
            listaQuestions = QuestionsContainer.cargarQuestions ("1_enUK");
            break;
        default:
            Debug.LogError ("Questions language selection error");
            break;
        }
        
        
        PurchaserController.Constants.FilesNames fileNameConstant = new PurchaserController.Constants.FilesNames();
        // GetFields() returns the public fields of FilesNames. Each field's value plus the
        // language code names one more file; for example, a value "pack_" with language "en-UK"
        // loads "pack_en-UK". These files are appended after the base file in the order GetFields
        // returns them, so that order fixes each question's position, id and QNS slot.
        FieldInfo[] fields = typeof(PurchaserController.Constants.FilesNames).GetFields();
        foreach(FieldInfo field in fields){

            string fieldFilePath = field.GetValue(fileNameConstant).ToString()+lang;
            listaQuestions.AddRange(QuestionsContainer.cargarQuestions(fieldFilePath));
        }
        
        

        Debug.Log ("TestCreation.CrearTest listaQuestions.Count=" + listaQuestions.Count);
        Debug.Log(QuestionsReport(listaQuestions));

        // A QNS whose length differs from the question count is reinstalled and reloaded, because
        // counts match questions by position. The loop below reads qn[i] for every question, so
        // the reloaded list must be at least as long.
        if (qn.Count != listaQuestions.Count){ 
            Debug.Log ("Incorrect QNS -> Installing new one...");
            Install.installQNS ();


            qn = QuestionsNumberSeen.cargarQNS (Application.persistentDataPath + "/QNS.xml");
        }

        // Logs every count followed by a dot; counts 0, 2, 1 give "0.2.1.".
        string message = "Number Of Questions controlled in QNS: " + qn.Count + "; -> ";
        for (int i = 0; i < qn.Count; i++) {
            message += qn [i] + ".";
        }
        Debug.Log ("QNS list: " + message);

        //creem la llista de preguntes amb el seu "index" (les preguntes que s'han vist mes de cop tindran en index mes alt dins el QNS)
        QuestionIndex q_index = new QuestionIndex ();
        // Each entry carries the question, its seen count as index and its position i as id; the
        // id lets GetNextQuestion update the right count later.
        for (int i = 0; i < listaQuestions.Count; i++) {

            q_index = new QuestionIndex ();
            QuestionIndex.setQuestionInQuestionIndex (q_index, listaQuestions [i]);
            QuestionIndex.setIndexInQuestionIndex (q_index, qn [i]);
            QuestionIndex.setIDInQuestionIndex(q_index, i);
            listQuestionsWithIndex.Add (q_index);
        }


        //en funcio del the testConfiguracion triem nomes aquelles questions que siguin perfectes (tenen tot el que necessitem)
        int aux;
        int difficAux;
        bool hist;
        bool mitho;
        bool categoryIncluded;

        List<Question.questionType> listaQT = new List<Question.questionType>();
        List<Question.questionMedia> listaQM = new List<Question.questionMedia>();
        List<QuestionIndex> finalListQuestionsWithIndex = new List<QuestionIndex>();


        Debug.Log("Mitho: "+customGame_mythology);
        Debug.Log("Histo: "+customGame_history);
        // Each pass picks a random remaining entry, tests it and removes it, so every question is
        // examined once and the loop ends after as many passes as there were questions.
        while (listQuestionsWithIndex.Count > 0) {

            aux = UnityEngine.Random.Range (0, listQuestionsWithIndex.Count);
            difficAux = listQuestionsWithIndex [aux].question.GetQuestionDifficulty();




            // For example, questionsDifficulty 2 keeps only questions whose GetQuestionDifficulty
            // returns 2, while 4 skips this check.
            if (questionsDifficulty==4 || questionsDifficulty == difficAux){

                hist = false;
                mitho = false;
                categoryIncluded = false;

                listaQT = listQuestionsWithIndex [aux].question.GetQuestionTypes();
                // Scans all types: hist and mitho record HISTORY and MYTHOLOGY tags, and one
                // included type is enough to include the question.
                for(int j=0; j<listaQT.Count; j++){
                    if(listaQT[j]==Question.questionType.HISTORY) hist = true;
                    if(listaQT[j]==Question.questionType.MYTHOLOGY) mitho = true;
                    if(persistent_info.IsThisCategoryIncluded(listaQT[j])) categoryIncluded = true;
                }

                // Media tags are checked only when no type was included; any included medium then
                // includes the question.
                if(!categoryIncluded){
                    listaQM = listQuestionsWithIndex [aux].question.GetQuestionMedia();
                    for (int k=0; k<listaQM.Count; k++){
                        if(persistent_info.IsThisCategoryIncluded(listaQM[k])) categoryIncluded = true;
                    }
                }

                // Passes when the year lies in [yearFrom, yearTo], with yearFrom 0 meaning no
                // lower bound, or when a flag admits a tagged question at any year. With 1990 to
                // 2000, a 1985 question passes only if tagged HISTORY with customGame_history 1,
                // or MYTHOLOGY with customGame_mythology 1.
                if(((listQuestionsWithIndex [aux].question.GetQuestionYear() >= yearFrom || yearFrom==0) && listQuestionsWithIndex [aux].question.GetQuestionYear() <= yearTo)||
                        (hist && customGame_history==1)||
                        (mitho && customGame_mythology==1)){

                        if(categoryIncluded){
                            // In image testing, only questions whose text starts with '*' are
                            // kept; the text must be nonempty, as [0] on an empty string throws
                            // IndexOutOfRangeException.
                            if(imageTesting){
                                if(listQuestionsWithIndex [aux].question.GetQuestion()[0]=='*'){
                                    finalListQuestionsWithIndex.Add (listQuestionsWithIndex [aux]);
                                }
                            } else {
                                finalListQuestionsWithIndex.Add (listQuestionsWithIndex [aux]);
                            }   
                        }

                }

            }

            // QuestionIndex keeps reference equality, so Remove drops exactly this entry, whether
            // or not it was kept.
            listQuestionsWithIndex.Remove(listQuestionsWithIndex[aux]);
            
        }

        // Least-seen questions come first. OrderBy is stable, so entries with equal counts keep
        // the random order from the loop; counts 2, 0, 1, 0 give both 0s in random order, then the
        // 1, then the 2.
        listQuestionsWithIndex = finalListQuestionsWithIndex.OrderBy(x=> x.index).ToList();


        Debug.Log("Number of questions after filter: "+listQuestionsWithIndex.Count);




        // The final queue goes to the image downloader before the loading canvas closes.
        di.StartDownload(listQuestionsWithIndex);
        mwm.LoadingCanvasEnd ();

        Debug.Log ("Test ended....");
	}

	/// <summary>
	/// Counts every question for the current language, from the base file and each FilesNames file,
	/// with no filtering. On failure it switches to menu 0, shows the error in ErrorText, and
	/// returns the count of whatever loaded before the failure.
	/// </summary>
	public static int NumberOfQuestionsInArchive(){

		List<Question> totalQuestions = new List<Question> ();

		try {

			string lang = Configuracion.getConfig ("language");
		

            switch (lang) {
                case "es-SP":

                    // A failure loading the base file is handled here; the extra files are still
                    // loaded and counted.
                    try {

                        totalQuestions = QuestionsContainer.cargarQuestions ("1_esSP");
                    } catch (Exception e) {
                        GameObject.Find ("_Manager").GetComponent<MenuWindowManager> ().ChangeMenu (0);
                        GameObject.Find ("ErrorText").GetComponent<Text> ().text = "Error (" + e + ") loading test: " + Configuracion.getConfig ("language");
                        Debug.Log ("Error (" + e + ") loading test: " + Configuracion.getConfig ("language"));
                    }
                    break;
                case "en-UK":
                    try {
                        totalQuestions = QuestionsContainer.cargarQuestions ("1_enUK");
                    } catch (Exception e) {
                        GameObject.Find ("_Manager").GetComponent<MenuWindowManager> ().ChangeMenu (0);
                        GameObject.Find ("ErrorText").GetComponent<Text> ().text = "Error (" + e + ") loading test: " + Configuracion.getConfig ("language");
                        Debug.Log ("Error (" + e + ") loading test: " + Configuracion.getConfig ("language"));
                    }
                    break;
                default:
                    Debug.Log ("Questions language selection error");
                    break;
		    }
		    PurchaserController.Constants.FilesNames fileNameConstant = new PurchaserController.Constants.FilesNames();
		    FieldInfo[] fields = typeof(PurchaserController.Constants.FilesNames).GetFields();
		    foreach(FieldInfo field in fields){
			
			     string fieldFilePath = field.GetValue(fileNameConstant).ToString()+lang;
			     totalQuestions.AddRange(QuestionsContainer.cargarQuestions(fieldFilePath));
		    }


        } catch (Exception e) {
            // Any other failure, including one in the extra files, lands here; questions appended
            // before it stay in the count.
            GameObject.Find ("_Manager").GetComponent<MenuWindowManager> ().ChangeMenu (0);
            GameObject.Find ("ErrorText").GetComponent<Text> ().text = "Error (" + e + ") loading config.";           
            Debug.Log ("Error (" + e + ") loading config.");
        }
        Debug.Log ("Number of questions: " + totalQuestions.Count);
		return totalQuestions.Count;
	}

    /// <summary>
    /// Builds a log text counting how many times each type and media tag occurs across the
    /// questions.
    /// </summary>
    private string QuestionsReport(List<Question> listaQuestions){

        string QuestionsReport = String.Empty;

        List<Question.questionType> listaQT = new List<Question.questionType>();
        List<Question.questionMedia> listaQM = new List<Question.questionMedia>();


        int fantasy=0;
        int scifi = 0;
        int terror = 0;
        int fiction = 0;
        int dystopia = 0;
        int computering = 0;
        int science = 0;
        int tech = 0;
        int history = 0;
        int art = 0;
        int naturalhistory = 0;
        int mythology = 0;
        int sports = 0;
        int otaku = 0;
        int thesimpsons = 0;
        int marvel = 0;

        int videogames = 0;
        int films = 0;
        int series = 0;
        int literature = 0;
        int manga = 0;
        int anime = 0;
        int comic = 0;
        int boardgames = 0;
        int rol = 0;
        int humanknowledge = 0;

        int others = 0;
        int errorC = 0;

        int music = 0;
        int animation = 0;

        int total = 0;


        QuestionsReport += "Questions Report:";
        QuestionsReport +="\n";
        QuestionsReport +="//////////////////////////////////////////////////////////////////////";
        QuestionsReport +="\n";
        QuestionsReport +="\tNumber of questions: " + listaQuestions.Count;
        QuestionsReport +="\n";


        for(int i=0; i<listaQuestions.Count; i++){
            listaQT = listaQuestions[i].GetQuestionTypes(); 
            listaQM = listaQuestions[i].GetQuestionMedia();


            for(int j=0; j<listaQT.Count; j++){
                // Both fiction types share the fiction count.
                if(listaQT[j]== Question.questionType.FANTASY) fantasy++;
                else if(listaQT[j]== Question.questionType.SCIFI) scifi++;
                else if(listaQT[j]== Question.questionType.TERROR) terror++;
                else if(listaQT[j]== Question.questionType.FICTION_CLASSIC) fiction++;
                else if(listaQT[j]== Question.questionType.FICTION_NEO) fiction++;
                else if(listaQT[j]== Question.questionType.DYSTOPIA) dystopia++; 
                else if(listaQT[j]== Question.questionType.COMPUTERS) computering++;
                else if(listaQT[j]== Question.questionType.SCIENCE) science++;
                else if(listaQT[j]== Question.questionType.TECHNOLOGY) tech++;
                else if(listaQT[j]== Question.questionType.HISTORY) history++;
                else if(listaQT[j]== Question.questionType.ART) art++;
                else if(listaQT[j]== Question.questionType.NATURALHISTORY) naturalhistory++;
                else if(listaQT[j]== Question.questionType.MYTHOLOGY) mythology++;
                else if(listaQT[j]== Question.questionType.SPORTS) sports++;
                else if(listaQT[j]== Question.questionType.OTAKU) otaku++;
                else if(listaQT[j]== Question.questionType.THESIMPSONS) thesimpsons++;
                else if(listaQT[j]== Question.questionType.MARVEL) marvel++;
                else if(listaQT[j]== Question.questionType.OTHERS) others++;
                else errorC++;
            }

            // Media OTHERS shares the others counter with type OTHERS; values matching no branch
            // in either loop go to errorC.
            for(int k=0; k<listaQM.Count; k++){
                if(listaQM[k]== Question.questionMedia.VIDEOGAMES) videogames++;
                else if(listaQM[k]== Question.questionMedia.FILMS) films++;
                else if(listaQM[k]== Question.questionMedia.TV) series++;
                else if(listaQM[k]== Question.questionMedia.LITERATURE) literature++;
                else if(listaQM[k]== Question.questionMedia.MANGA) manga++;
                else if(listaQM[k]== Question.questionMedia.ANIME) anime++;
                else if(listaQM[k]== Question.questionMedia.COMIC) comic++;
                else if(listaQM[k]== Question.questionMedia.BOARDGAMES) boardgames++;
                else if(listaQM[k]== Question.questionMedia.ROLGAMES) rol++;
                else if(listaQM[k]== Question.questionMedia.CULTURE) humanknowledge++;
                else if(listaQM[k]== Question.questionMedia.OTHERS) others++;
                else if(listaQM[k]== Question.questionMedia.MUSIC) music++;
                else if(listaQM[k]== Question.questionMedia.ANIMATION) animation++;
                else errorC++;
            }

        }

        QuestionsReport += "Number of questions by category: ";
        QuestionsReport +="\n";
        QuestionsReport +="Types:";
        QuestionsReport +="\n";
        QuestionsReport += "fantasy: "+fantasy+"\n";
        QuestionsReport += "scifi: "+scifi+"\n";
        QuestionsReport += "terror: "+terror+"\n";
        QuestionsReport += "fiction: "+fiction+"\n";
        QuestionsReport += "dystopia: "+dystopia+"\n";
        QuestionsReport += "computering: "+computering+"\n";
        QuestionsReport += "science: "+science+"\n";
        QuestionsReport += "tech: "+tech+"\n";
        QuestionsReport += "history: "+history+"\n";
        QuestionsReport += "art: "+art+"\n";
        QuestionsReport += "naturalhistory: "+naturalhistory+"\n";
        QuestionsReport += "mythology: "+mythology+"\n";
        QuestionsReport += "sports: "+sports+"\n";
        QuestionsReport += "otaku: "+otaku+"\n";
        QuestionsReport += "the simpsons: "+thesimpsons+"\n";
        QuestionsReport += "marvel: "+marvel+"\n";
        QuestionsReport +="Media:";
        QuestionsReport +="\n";
        QuestionsReport += "videogames: "+videogames+"\n";
        QuestionsReport += "films: "+films+"\n";
        QuestionsReport += "series: "+series+"\n";
        QuestionsReport += "literature: "+literature+"\n";
        QuestionsReport += "manga: "+manga+"\n";
        QuestionsReport += "anime: "+anime+"\n";
        QuestionsReport += "comic: "+comic+"\n";
        QuestionsReport += "boardgames: "+boardgames+"\n";
        QuestionsReport += "rol: "+rol+"\n";
        QuestionsReport += "humanknowledge: "+humanknowledge+"\n";
        QuestionsReport += "music: "+music+"\n";
        QuestionsReport += "animation: "+animation+"\n";
        QuestionsReport +="\n";
        QuestionsReport += "others: "+others+"\n";
        QuestionsReport += "error: "+errorC+"\n";
        QuestionsReport +="\n";
        // Sums every named type and media counter but leaves out others and errorC. Since tags are
        // counted, not questions, a question tagged FANTASY and SCIFI with media FILMS adds 3.
        total = fantasy+scifi+terror+fiction+dystopia+computering+science+tech+history+art+naturalhistory+mythology+sports+otaku+thesimpsons+marvel+videogames+films+series+literature+manga+anime+comic+boardgames+rol+humanknowledge+music+animation;
        QuestionsReport += "TOTAL: "+total+"\n";
        QuestionsReport +="End of questions report";
        QuestionsReport +="\n";
        QuestionsReport +="//////////////////////////////////////////////////////////////////////";



        return QuestionsReport;
    }

}


//esta clase la hago yo para poder tener la pregunta y el valor "index" dentro de la propia pregunta al ir barajando la lista de preguntas
public class QuestionIndex
{
    public Question question;
    /// <summary>
    /// Times the question has been seen, from QNS; CrearTest sorts ascending by it.
    /// </summary>
    public int index;
    /// <summary>
    /// Position in the combined question list, which GetNextQuestion passes to
    /// QuestionsNumberSeen.IncreaseAndSave.
    /// </summary>
    public int id;
    
    public QuestionIndex()
    {
        
    }
    /// <summary>
    /// These static setters, like the getters below, only assign or read the public fields of the
    /// given instance.
    /// </summary>
    public static void setQuestionInQuestionIndex (QuestionIndex qi, Question q){ qi.question = q; }
    public static void setIndexInQuestionIndex (QuestionIndex qi, int i){ qi.index = i; }
    public static void setIDInQuestionIndex (QuestionIndex qi, int id){ qi.id = id; }

    public static Question getQuestionInQuestionIndex (QuestionIndex qi){ return qi.question; }
    public static int getIndexInQuestionIndex (QuestionIndex qi){ return qi.index; }
    public static int getIDInQuestionIndex (QuestionIndex qi){ return qi.id; }
}
