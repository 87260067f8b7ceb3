/*
 * Converts text to and from space-separated uppercase hex codes, one per character, shifting each
 * code by a static offset that every instance shares. With offset 3, 'A' (65) encodes as "44 ",
 * and decoding subtracts the offset back.
 */
namespace SaveFilesManager
{
	public class HexaParser 
	{
		public static int EncryptionOffest { get; set; }

		public string CharToHexa(char _input)
		{
			var intValue = System.Convert.ToInt32(_input);
			intValue += EncryptionOffest;
			return string.Format("{0:X}", intValue);
		}

		public char HexaToChar(string s)
		{
			if (!string.IsNullOrEmpty(s))
			{
				var intValue = System.Convert.ToInt32(s, 16);
				intValue -= EncryptionOffest;
				return (char)intValue;
			}

			return ' ';//Character by default
		}

		public string StringTextToHexa(string _input)
		{
            string value = string.Empty;

			char[] charValues = _input.ToCharArray();
			foreach (char c in charValues)
			{
                value += this.CharToHexa(c) + " ";				
            }
			return value;
		}

		public string HexaTextToString(string _input)
		{
            string value = string.Empty;
			// The trailing space left by StringTextToHexa gives an empty last piece, and that
			// piece decodes to an extra space.
			string[] splittedHexaValues = _input.Split(' ');
			foreach (string s in splittedHexaValues)
			{
                value = value + this.HexaToChar(s);
            }

			return value;
		}

		
	}
}
