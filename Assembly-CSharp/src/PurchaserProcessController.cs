using System.Collections;
using System.IO;
using System.Reflection;
using UnityEngine;
using CompleteProject;

namespace Stores
{
	/// <summary>
	/// Downloads the question file of a bought pack for the current language to
	/// persistentDataPath/Questions, where QuestionsContainer.Load finds it.
	/// </summary>
	public class PurchaserProcessController : MonoBehaviour
	{
		// Base address of the packs' question files; the file name plus ".xml" is appended.
		public string questionsFilesUrl;

		public void DownloadQuestionsFile(string productID, bool hasToDownload)
		{
			string questionsFile = GetQuestionsFileName(productID);
			if (questionsFile == string.Empty)
			{
				Debug.LogError("No questions file for product: " + productID);
				return;
			}
			string questionsFilePath = Application.persistentDataPath + "/Questions/" + questionsFile + ".xml";
			if (hasToDownload || !File.Exists(questionsFilePath))
			{
				StartCoroutine(StartDownloadQuestionsFile(questionsFilesUrl + questionsFile + ".xml", questionsFilePath));
			}
		}

		/// <summary>
		/// The FilesNames prefix under the field whose ProductIDs value is productID, plus the
		/// language code; empty for an unknown product.
		/// </summary>
		private string GetQuestionsFileName(string productID)
		{
			PurchaserController.Constants.ProductIDs productIDs = new PurchaserController.Constants.ProductIDs();
			PurchaserController.Constants.FilesNames filesNames = new PurchaserController.Constants.FilesNames();
			foreach (FieldInfo field in typeof(PurchaserController.Constants.ProductIDs).GetFields())
			{
				if (field.GetValue(productIDs).ToString() == productID)
				{
					FieldInfo fileField = typeof(PurchaserController.Constants.FilesNames).GetField(field.Name);
					return fileField.GetValue(filesNames).ToString() + Configuracion.getConfig("language");
				}
			}
			return string.Empty;
		}

		IEnumerator StartDownloadQuestionsFile(string url, string questionsFilePath)
		{
			MenuWindowManager mwm = GameObject.Find("_Manager").GetComponent<MenuWindowManager>();
			mwm.LoadingCanvasStart(2);
			WWW www = new WWW(url);
			yield return www;

			if (string.IsNullOrEmpty(www.error))
			{
				Debug.Log("Download questions pack file ended: " + questionsFilePath);
				Directory.CreateDirectory(Path.GetDirectoryName(questionsFilePath));
				File.WriteAllBytes(questionsFilePath, www.bytes);
				mwm.LoadingCanvasEnd();
				mwm.ShowSmallMessage(3);
			}
			else
			{
				Debug.LogError("Download questions pack file cannot finish error=" + www.error);
				mwm.LoadingCanvasEnd();
			}
		}
	}
}
