/*
 * Keeps named values per user ID in memory and stores them as XML that HexaParser turns into
 * space-separated hex codes. The single instance comes from Instance, whose first use builds it
 * with the default path and loads that file at once. ReloadData decodes the file and rebuilds the
 * user list through LoadSaveFileContent. Every setter, increment and append edits the shared list
 * and writes the whole file only when its flag is true or when SaveContentIntoFile is called.
 * Numbers go to and from text with the es-ES culture, so 1.5 is stored as "1,5".
 */
namespace SaveFilesManager
{
    using System.Collections.Generic;
    using System.IO;
    using System.Globalization;
    using System.Xml;

    /// <summary>
    /// Holds one user's ID and a table of named values; values set by the int setter keep their
    /// boxed type until saved, the double and float setters store Spanish-formatted text, and
    /// loaded values are always strings.
    /// </summary>
    public class SavedUser
    {
        private string userID;
        /// <summary>
        /// Keys are value tags and must be unique within one user, because the loader adds them
        /// with Hashtable.Add.
        /// </summary>
        private System.Collections.Hashtable userAttributes;

        public string UserID
        {
            get { return this.userID; }
            set { this.userID = value; }
        }

        public System.Collections.Hashtable UserAttributes
        {
            get { return this.userAttributes; }
            set { this.userAttributes = value; }
        }

        /// <summary>
        /// The loader starts each user with this empty ID and fills it in from the User element's
        /// id attribute.
        /// </summary>
        public SavedUser()
        {
            this.userID = string.Empty;
            this.userAttributes = new System.Collections.Hashtable();
        }

        /// <summary>
        /// The setters use this when no user with the given ID exists yet, and they add the new
        /// user to the list only after its first value is stored.
        /// </summary>
        public SavedUser(string _id)
        {
            this.userID = _id;
            this.userAttributes = new System.Collections.Hashtable();
        }
    }

	public class SaveFiles 
	{
		/// <summary>
		/// Names used in the save XML: a Users root holds User elements with an id attribute, and
		/// each User holds one child element per value tag with a value attribute. On load, a value
		/// tag named "User" would overwrite the current user's ID, and one named "Users" would be
		/// skipped.
		/// </summary>
		private struct XMLTags
		{
			public const string Root = "Users";
			public const string User = "User";
			public const string ID = "id";
			public const string Value = "value";
		}
 
		/// <summary>
		/// Created on first use, so all encoding and decoding in this class goes through one
		/// HexaParser. The offset it applies is static, so every other HexaParser shares it too.
		/// </summary>
		private HexaParser HexaParser
		{
			get
			{
				if (this.hexaParser == null)
				{
					this.hexaParser = new HexaParser();
				}
				
				return this.hexaParser;
			}
		}

        /// <summary>
        /// All number text uses this culture, with a comma as decimal separator and a period as
        /// group separator: 1.5 formats as "1,5" and "1.234" parses as 1234.
        /// </summary>
        private System.Globalization.CultureInfo spanishCulture = new System.Globalization.CultureInfo("es-ES");

        /// <summary>
        /// All users held in memory. Lookups take the first entry whose ID matches, and
        /// LoadSaveFileContent replaces the whole list.
        /// </summary>
        private List<SavedUser> savedUserList = new List<SavedUser>();
		private HexaParser hexaParser;
		/// <summary>
		/// A relative path, like the default, resolves against the process's current directory.
		/// </summary>
		private string saveFilePath;
		//Singleton implementation
		private static SaveFiles instance = null;

		private const string defaultSaveFilesPath = "savedgame.bin";

		/// <summary>
		/// Changing the path neither reloads nor saves. Call ReloadData to read the new file, or
		/// SaveContentIntoFile to write the current list there.
		/// </summary>
		public string SaveFilePath
		{
			get { return this.saveFilePath ?? ""; }
			set { this.saveFilePath = value; }
		}

		/// <summary>
		/// The first access builds the instance with the default path, and that step reads the
		/// file.
		/// </summary>
		public static SaveFiles Instance
		{
			get
			{
				//Singlenton instance if used
				if (instance == null)
				{
					instance = new SaveFiles(defaultSaveFilesPath);
				}

				return instance;
			}
		}

		/// <summary>
		/// Private, so instances come only from Instance. The load runs here: a missing file leaves
		/// an empty list, and text that fails hex or XML parsing throws from the first Instance
		/// access.
		/// </summary>
		private SaveFiles(string _saveFilePath)
		{
            this.saveFilePath = _saveFilePath;
			this.ReloadData();
        }

        /// <summary>
        /// When no file exists at the path, the in-memory list is left as it is, so unsaved values
        /// survive. Otherwise the whole file is hex-decoded and replaces the list.
        /// </summary>
        public void ReloadData()
        {
            if (File.Exists(this.saveFilePath))
            {
                string fileHexadecimalContent = File.ReadAllText(this.saveFilePath);
                string StringXMLContent = this.HexaParser.HexaTextToString(fileHexadecimalContent);
                this.LoadSaveFileContent(StringXMLContent);
            }

        }

        private void LoadSaveFileContent(string _saveFileContentXML)
        {
            // The list is cleared before parsing, so empty decoded text yields no users.
            this.savedUserList = new List<SavedUser>();
			if (!string.IsNullOrEmpty(_saveFileContentXML))
            {
                using (XmlReader reader = XmlReader.Create(new StringReader(_saveFileContentXML)))
                {
                    // One SavedUser is filled across reads: a User start element sets its ID,
                    // every other element below the root adds a value, and the User end element
                    // commits the user and starts a fresh one. A value element name repeated
                    // within one user makes Hashtable.Add throw.
                    SavedUser savedUser = new SavedUser();
					while(reader.Read())
					{
						if (reader.NodeType == XmlNodeType.Element && reader.Name != XMLTags.Root)
						{
							if (reader.Name == XMLTags.User)
							{
								savedUser.UserID = reader.GetAttribute(XMLTags.ID);
							}
							else
							{
								savedUser.UserAttributes.Add(reader.Name, reader.GetAttribute(XMLTags.Value));
							}						
						}
						else if (reader.NodeType == XmlNodeType.EndElement && reader.Name == XMLTags.User)
						{
							this.savedUserList.Add(savedUser);
							savedUser = new SavedUser();
						}
					}
                }
            }
        }

        /// <summary>
        /// Returns null when the user or tag is missing or the stored text is not an es-ES integer.
        /// For example, "1.234" gives 1234, while "12,5" gives null.
        /// </summary>
        public int? GetValueIntByUserID(string _userID, string _valueTag)
        {
			int returnValue;
            SavedUser savedUser = this.GetSavedUserByID(_userID);
            if (savedUser != null && savedUser.UserAttributes.ContainsKey(_valueTag))
            {
				if (int.TryParse(savedUser.UserAttributes[_valueTag].ToString(), NumberStyles.Number, this.spanishCulture, out returnValue))
				{
					return returnValue;
				}
				return null;
            }
            return null;
        }

        /// <summary>
        /// Stored text "2,75" reads back as 2.75. Text "2.75" is taken as using a group separator
        /// and reads as 275.
        /// </summary>
        public double? GetValueDoubleByUserID(string _userID, string _valueTag)
        {
			double returnValue;
            SavedUser savedUser = this.GetSavedUserByID(_userID);
            if (savedUser != null && savedUser.UserAttributes.ContainsKey(_valueTag))
            {
				if (double.TryParse(savedUser.UserAttributes[_valueTag].ToString(), NumberStyles.Number, this.spanishCulture, out returnValue))
				{
					return returnValue;
				}
				return null;
            }
            return null;
        }

        /// <summary>
        /// Same lookup as the double reader, but parsed into a float, so precision beyond float is
        /// lost.
        /// </summary>
        public float? GetValueFloatByUserID(string _userID, string _valueTag)
        {
            float returnValue;
            SavedUser savedUser = this.GetSavedUserByID(_userID);
            if (savedUser != null && savedUser.UserAttributes.ContainsKey(_valueTag))
            {
                if (float.TryParse(savedUser.UserAttributes[_valueTag].ToString(), NumberStyles.Number, this.spanishCulture, out returnValue))
                {
                    return returnValue;
                }
                return null;
            }
            return null;
        }

        /// <summary>
        /// Returns the empty string for a missing user or tag; the increment and append methods
        /// read that as no prior value. Otherwise returns the stored object's ToString().
        /// </summary>
        public string GetValueByUserID(string _userID, string _valueTag)
		{
            string returnValue = string.Empty;
			SavedUser savedUser = this.GetSavedUserByID(_userID);
			if(savedUser != null && savedUser.UserAttributes.ContainsKey(_valueTag))
			{
				returnValue = savedUser.UserAttributes[_valueTag].ToString();
			}
			return returnValue;
		}

        /// <summary>
        /// Stores the int itself rather than text. Until a save and reload, the readers parse its
        /// ToString() output.
        /// </summary>
        public void SetValueIntByUserID(string _userID, string _valueTag, int _value, bool _saveContentIntoFile = false)
        {
            SavedUser savedUser = this.GetSavedUserByID(_userID);
            bool isNewUser = false;
            if (savedUser == null)
            {
                savedUser = new SavedUser(_userID);
                isNewUser = true;
            }
            
            if (savedUser.UserAttributes.ContainsKey(_valueTag))
            {
                savedUser.UserAttributes[_valueTag] = _value;               
            }
            else
            {
                savedUser.UserAttributes.Add(_valueTag, _value);
            }

            // New users join the list only here, after their value is in place.
            if (isNewUser)
            {
                this.savedUserList.Add(savedUser);
            }

            // Saving rewrites the whole file, so several calls with the flag off followed by one
            // save avoid repeated writes.
            if (_saveContentIntoFile)
            {
                this.SaveContentIntoFile();
            }
        }

        public void SetValueDoubleByUserID(string _userID, string _valueTag, double _value, bool _saveContentIntoFile = false)
        {
            SavedUser savedUser = this.GetSavedUserByID(_userID);
            bool isNewUser = false;
            if (savedUser == null)
            {
                savedUser = new SavedUser(_userID);
                isNewUser = true;
            }

            if (savedUser.UserAttributes.ContainsKey(_valueTag))
            {
                // Formatted with es-ES, so 1.5 is stored as "1,5", the form the numeric readers
                // parse back.
                savedUser.UserAttributes[_valueTag] = _value.ToString(this.spanishCulture);
            }
            else
            {
                savedUser.UserAttributes.Add(_valueTag, _value.ToString(this.spanishCulture));
            }

            if (isNewUser)
            {
                this.savedUserList.Add(savedUser);
            }

            if (_saveContentIntoFile)
            {
                this.SaveContentIntoFile();
            }
        }

        public void SetValueFloatByUserID(string _userID, string _valueTag, float _value, bool _saveContentIntoFile = false)
        {
            SavedUser savedUser = this.GetSavedUserByID(_userID);
            bool isNewUser = false;
            if (savedUser == null)
            {
                savedUser = new SavedUser(_userID);
                isNewUser = true;
            }

            if (savedUser.UserAttributes.ContainsKey(_valueTag))
            {
                savedUser.UserAttributes[_valueTag] = _value.ToString(this.spanishCulture);
            }
            else
            {
                savedUser.UserAttributes.Add(_valueTag, _value.ToString(this.spanishCulture));
            }

            if (isNewUser)
            {
                this.savedUserList.Add(savedUser);
            }

            if (_saveContentIntoFile)
            {
                this.SaveContentIntoFile();
            }
        }

        /// <summary>
        /// Stores the text unchanged. The numeric readers parse it only if it uses es-ES
        /// separators.
        /// </summary>
        public void SetValueByUserID(string _userID, string _valueTag, string _value, bool _saveContentIntoFile = false)
        {
            SavedUser savedUser = this.GetSavedUserByID(_userID);
            bool isNewUser = false;
            if (savedUser == null)
            {
                savedUser = new SavedUser(_userID);
                isNewUser = true;
            }

            if (savedUser.UserAttributes.ContainsKey(_valueTag))
            {
                savedUser.UserAttributes[_valueTag] = _value;
            }
            else
            {
                savedUser.UserAttributes.Add(_valueTag, _value);
            }

            if (isNewUser)
            {
                this.savedUserList.Add(savedUser);
            }

            if (_saveContentIntoFile)
            {
                this.SaveContentIntoFile();
            }
        }

        /// <summary>
        /// Builds the whole document from the list and overwrites the file, so users gone from
        /// memory also vanish from disk. Each tag becomes an element name, so a tag that is not a
        /// valid XML name makes CreateElement throw before anything is written.
        /// </summary>
        public void SaveContentIntoFile()
        {
            XmlDocument doc = new XmlDocument();
            XmlElement root = doc.CreateElement(XMLTags.Root);
            doc.AppendChild(root);

            foreach (SavedUser savedUser in this.savedUserList)
            {
                XmlNode userNode = doc.CreateElement(XMLTags.User);
                XmlAttribute userAttID = doc.CreateAttribute(XMLTags.ID);
                userAttID.Value = savedUser.UserID;
                userNode.Attributes.Append(userAttID);
                root.AppendChild(userNode);
                // Hashtable order is unspecified, so value elements may come out in any order; the
                // loader does not depend on that order.
                foreach (string key in savedUser.UserAttributes.Keys)
                {
                    XmlNode valueNode = doc.CreateElement(key);
                    XmlAttribute valueAtt = doc.CreateAttribute(XMLTags.Value);
                    valueAtt.Value = savedUser.UserAttributes[key].ToString();
                    valueNode.Attributes.Append(valueAtt);
                    userNode.AppendChild(valueNode);

                }
            }
            // The XML is encoded with the current shared offset, so the file decodes correctly
            // only while the same offset is in effect.
            File.WriteAllText(this.saveFilePath, this.HexaParser.StringTextToHexa(doc.OuterXml));
        }

        /// <summary>
        /// Exact, case-sensitive match on the ID; returns null when no user matches.
        /// </summary>
        private SavedUser GetSavedUserByID(string _userID)
        {
            return this.savedUserList.Find(s => s.UserID == _userID);
        }

        /// <summary>
        /// Starts from zero when the tag is missing or is not an integer. A stored "3" plus 5 saves
        /// "8", and a missing tag plus 5 saves "5". The result is stored as es-ES text, not as a
        /// boxed int.
        /// </summary>
        public void IncrementValueIntByUserID(string _userID, string _valueTag, int _valueToIncr, bool _saveContentIntoFile = false)
        {
            int valueOrig;
            int valueFinal;
            if (int.TryParse(this.GetValueByUserID(_userID, _valueTag), NumberStyles.Number, this.spanishCulture, out valueOrig))
            {
                valueFinal = valueOrig + _valueToIncr;
            }
            else
            {
                valueFinal = _valueToIncr;
            }
            this.SetValueByUserID(_userID, _valueTag, valueFinal.ToString(this.spanishCulture), _saveContentIntoFile);
        }
		
        /// <summary>
        /// Same pattern with doubles: a stored "1,5" plus 0.25 saves "1,75".
        /// </summary>
        public void IncrementValueDoubleByUserID(string _userID, string _valueTag, double _valueToIncr, bool _saveContentIntoFile = false)
        {
            double valueOrig;
            double valueFinal;
            if (double.TryParse(this.GetValueByUserID(_userID, _valueTag), NumberStyles.Number, this.spanishCulture, out valueOrig))
            {
                valueFinal = valueOrig + _valueToIncr;
            }
            else
            {
                valueFinal = _valueToIncr;
            }
            this.SetValueByUserID(_userID, _valueTag, valueFinal.ToString(this.spanishCulture), _saveContentIntoFile);
        }

        /// <summary>
        /// Same pattern with float addition; the sum is saved as es-ES text.
        /// </summary>
        public void IncrementValueFloatByUserID(string _userID, string _valueTag, float _valueToIncr, bool _saveContentIntoFile = false)
        {
            float valueOrig;
            float valueFinal;
            if (float.TryParse(this.GetValueByUserID(_userID, _valueTag), NumberStyles.Number, this.spanishCulture, out valueOrig))
            {
                valueFinal = valueOrig + _valueToIncr;
            }
            else
            {
                valueFinal = _valueToIncr;
            }
            this.SetValueByUserID(_userID, _valueTag, valueFinal.ToString(this.spanishCulture), _saveContentIntoFile);
        }

        /// <summary>
        /// For a missing or empty tag, the first call stores only the given text.
        /// </summary>
        public void AppendValueStringByUserID(string _userID, string _valueTag, string _valueToAppend, bool _saveContentIntoFile = false)
        {
            string valueFinal;
            string valueOriginal = this.GetValueByUserID(_userID, _valueTag);
            if (!string.IsNullOrEmpty(valueOriginal))
            {
                valueFinal = valueOriginal + _valueToAppend;
            }
            else
            {
                valueFinal = _valueToAppend;
            }
            this.SetValueByUserID(_userID, _valueTag, valueFinal, _saveContentIntoFile);
        }		
	}
}
