/*
 * Writes a base sequence to a file with a ">" header line and builds file names that avoid
 * existing files or spaces.
 */
using System;
using System.IO;
using System.Xml.Serialization;

namespace FSFinder
{
    public class SaveFiles
    {
        public static string saveFastaFile(string fileName, Base[] seq)
        {
            fileName = checkFileName(fileName, "fasta");
            StreamWriter streamWriter = new StreamWriter(fileName);
            // Starts at index 1 and writes chunks of at most 100 per line. With 251 elements, i
            // runs 1, 101, 201 with lengths 100, 100 and 50, then stops at 251.
            int i = 1;
            int num = seq.Length;
            int num2 = 100;
            streamWriter.WriteLine(">");
            while (i < num)
            {
                if (i + num2 > num)
                {
                    num2 = num - i;
                }
                streamWriter.WriteLine(BaseCss.getRealSeq(seq, i, num2, false));
                i += num2;
            }
            streamWriter.Close();
            return fileName;
        }
		/// <summary>
		/// Returns fileName unchanged if no file has that name. Otherwise it tries base(1).ext,
		/// base(2).ext and so on, so an existing "seq.fasta" with extension "error" gives
		/// "seq(1).error".
		/// </summary>
		public static String checkFileName(String fileName, String extension) {
			Int32 index = 1;
			Int32 endIndex = fileName.LastIndexOf('.');
			String baseName = "";
			if (endIndex < 0) {
				baseName = fileName;
			} else {
				baseName = fileName.Substring(0, endIndex);
			}
			extension = "." + extension;
			while (File.Exists(fileName)) {
				fileName = baseName + "(" + index + ")" + extension;
				index++;
			}
			return fileName;
		}
		/// <summary>
		/// Unlike checkFileName, this tests base plus extension first rather than fileName. It
		/// returns only the name part from FileInfo, without the directory.
		/// </summary>
		public static String checkFileNameOnly(String fileName, String extension) {
			Int32 index = 1;
			Int32 endIndex = fileName.LastIndexOf('.');
			String baseName = "";
			if (endIndex < 0) {
				baseName = fileName;
			} else {
				baseName = fileName.Substring(0, endIndex);
			}
			extension = "." + extension;
			FileInfo fileInfo = new FileInfo(baseName + extension);
			while (fileInfo.Exists) {
				fileName = baseName + "(" + index + ")" + extension;
				fileInfo = new FileInfo(fileName);
				index++;
			}
			return fileInfo.Name;
		}

		/// <summary>
		/// Replaces spaces only after the last backslash: "C:\My Data\a b.txt" gives "C:\My
		/// Data\a_b.txt". With no backslash, postion is -1 and the whole string is treated as the
		/// name.
		/// </summary>
		public static String getNameForDos(String fileName){
			Int32 postion = fileName.LastIndexOf("\\");
            String name = fileName.Substring(postion + 1);
            name = name.Replace(" ", "_");
			return fileName.Substring(0, postion + 1) + name;
		}
    }
}
