using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Text.RegularExpressions;

namespace ModLauncher
{
    /// <summary>
    /// Edits rows of Text.dbt. The rows as read stay in m_ldrDataRowList, while edits go to copies
    /// held by the processor. SubmitChanges uses the untouched originals to locate each line in the
    /// file.
    /// </summary>
    class TextModificator
    {
        #region Private Members
        private List<Datarow> m_ldrDataRowList;
        private bool isListFilled;
        private DataRowProcessor m_drpProcessor;
        #endregion

        #region Public Properties
        public String TextFileName
        {
            get { return m_strTextFileName; }
            set { m_strTextFileName = value; }
        }
        #endregion
        /// <summary>
        /// Set before the constructor body runs, so the constructor always loads "Text.dbt" from
        /// the working directory. A new TextFileName takes effect only through fillDataList.
        /// </summary>
        String m_strTextFileName = "Text.dbt";
        #region Standard Ctor
        public TextModificator()
        {
            initialise();
        }
        #endregion
        #region Private Methods
        private void initialise()
        {
            m_ldrDataRowList = new List<Datarow>();
            m_drpProcessor = new DataRowProcessor();
            // If the file is missing, nothing is loaded, and later changes have no rows to match.
            isListFilled = fillDataRowList();
            if (isListFilled == true)
            {
                copyDataRowList();
            }

        }
        /// <summary>
        /// Hands fresh copies to a new processor, dropping edits recorded before. SubmitChanges
        /// relies on that list's indices matching m_ldrDataRowList.
        /// </summary>
        public bool fillDataList()
        {
            isListFilled = fillDataRowList();
            if (isListFilled == true)
            {
                m_drpProcessor = new DataRowProcessor();
                copyDataRowList();
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Copies, so edits in the processor never alter the rows used to find the original text.
        /// </summary>
        private void copyDataRowList()
        {
            foreach (Datarow datarow in m_ldrDataRowList)
            {
                m_drpProcessor.DataRowList.Add(datarow.Copy());
            }
        }
        private bool checkTextFile()
        {
            if (File.Exists(m_strTextFileName))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        private bool fillDataRowList()
        {
            if (checkTextFile())
            {
                using (StreamReader txtReader = new StreamReader(m_strTextFileName, Encoding.Unicode))
                {
                    String strReadLine;
                    List<Datarow> theDataRowList = new List<Datarow>();
                    while ((strReadLine = txtReader.ReadLine()) != null)
                    {
                        if (strReadLine.Length > 0)
                        {
                            // Only lines starting with a digit are rows. Other lines are skipped
                            // here but stay in the file, since changes rewrite the full original
                            // content.
                            if (Regex.IsMatch(strReadLine.Substring(0, 1), @"[0-9]{1}"))
                            {
                                Datarow newDatarow = new Datarow();
                                // Fields are separated by exactly three spaces. For example, "7
                                // A   B   C" gives ID "7", Label "A", TextGerman "B" and Separator
                                // "C". Fewer than four fields throws IndexOutOfRangeException, and
                                // fields after the fourth are dropped.
                                String[] splitString = Regex.Split(strReadLine, "   ");
                                newDatarow.ID = splitString[0];
                                newDatarow.Label = splitString[1];
                                newDatarow.TextGerman = splitString[2];
                                newDatarow.TextEnglish = "";
                                newDatarow.Separator = splitString[3];
                                theDataRowList.Add(newDatarow);
                            }
                        }
                    }
                    // The list is swapped in only after the whole file has been read.
                    m_ldrDataRowList = theDataRowList;
                    return true;
                }
            }
            else
            {
                return false;
            }
        }
        #endregion
        
        #region Public Methods
        /// <summary>
        /// Changes a TextElement in DataRowList for submitting later
        /// </summary>
        /// <param name="ID"></param>
        /// <param name="Label"></param>
        /// <param name="NewText"></param>
        /// <returns></returns>
        public bool changeText(String ID, String Label, String NewText)
        {
            return m_drpProcessor.replaceDataRow(ID, Label, NewText);
        }

        /// <summary>
        /// Adds a new text in the DataRowList for submitting text
        /// </summary>
        /// <param name="ID"></param>
        /// <param name="Label"></param>
        /// <param name="NewText"></param>
        /// <returns></returns>
        public bool addText(String ID, String Label, String NewText)
        {
            return m_drpProcessor.addDataRow(ID, Label, NewText);
        }

        /// <summary>
        /// Submits all changes and all new addings into the file
        /// </summary>
        /// <returns></returns>
        public bool SubmitChanges()
        {
            // Replacements rewrite the whole file first, then added rows are appended. Both index
            // lists point into the processor's DataRowList.
            bool bSomethingChanged = false;
            if (m_drpProcessor.ReplacedRowsIndices.Count > 0)
            {
                String strOriginalContent = getOriginalFileContent();
                List<int> theReplacedRowsIndices = m_drpProcessor.ReplacedRowsIndices;
                List<Datarow> theChangedRows = m_drpProcessor.DataRowList;
                foreach (int iReplacedIndex in theReplacedRowsIndices)
                {
                    // Each replacement works on the result of the previous one.
                    strOriginalContent = changeContent(strOriginalContent, m_ldrDataRowList[iReplacedIndex], theChangedRows[iReplacedIndex]);
                }
                writeChanges(strOriginalContent);
                bSomethingChanged = true;
            }
            if (m_drpProcessor.AddedRowsIndices.Count > 0)
            {
                List<int> theAddedRowsIndices = m_drpProcessor.AddedRowsIndices;
                List<Datarow> theNewRows = m_drpProcessor.DataRowList;
                foreach (int iAddedIndex in theAddedRowsIndices)
                {
                    String strNewRow = buildStringRow(theNewRows[iAddedIndex], false);
                    addRowsToFile(strNewRow);
                }
                bSomethingChanged = true;
            }
            // The file now holds the changes, so it is read anew as the base for further edits.
            fillDataList();
            return bSomethingChanged;
        }
      
        /// <summary>
        /// Getting the original file
        /// </summary>
        /// <returns></returns>
        private String getOriginalFileContent()
        {
            String strFileContent;
            using (StreamReader originalFileReader = new StreamReader(this.m_strTextFileName, Encoding.Unicode))
            {
                strFileContent = originalFileReader.ReadToEnd();
            }
            return strFileContent;
        }

        /// <summary>
        /// builds a string for submitting
        /// </summary>
        /// <param name="RowContent"></param>
        /// <param name="RegEx"></param>
        /// <returns></returns>
        private String buildStringRow(Datarow RowContent, bool RegEx)
        {
            String strIDLabelTextSpacer = "   ";
            String strPlus = "";
            // With RegEx set, a backslash goes before the separator and before every '+'. For
            // example, ID "1", Label "a+b", text "x", separator "y" gives "1   a\+b   x   \y";
            // without it, "1   a+b   x   y".
            if (RegEx)
            {
                strPlus = "\\";
            }
            String strResult = RowContent.ID + strIDLabelTextSpacer + RowContent.Label + strIDLabelTextSpacer + RowContent.TextGerman + strIDLabelTextSpacer + strPlus +
                RowContent.Separator;
            strResult = strResult.Replace("+", strPlus + @"+");
            return strResult;
        }

        /// <summary>
        /// Changes a content which has been read from a file for submitting changes
        /// </summary>
        /// <param name="theContent"></param>
        /// <param name="theOldRow"></param>
        /// <param name="theNewRow"></param>
        /// <returns></returns>
        private String changeContent(String theContent, Datarow theOldRow, Datarow theNewRow)
        {
            String strReplacedContent;
            // The old row is escaped so it matches literally. "$" in the new row is doubled so it
            // is not read as a group reference. Every identical occurrence of the old row is
            // replaced.
            String strOldRow = Regex.Escape(buildStringRow(theOldRow, false));
            String strNewRow = buildStringRow(theNewRow, false);
            Regex rgxReplace = new Regex(strOldRow);
            //I'm aware that the RegEx is not necessary, but we have a fall-back if should happen something weird.
            strReplacedContent = rgxReplace.Replace(theContent, strNewRow.Replace("$", "$$"));
            return strReplacedContent;
        }

        /// <summary>
        /// writes the modified content back to the file
        /// </summary>
        /// <param name="strChangedContent"></param>
        private void writeChanges(String strChangedContent)
        {
            // Overwrites the file in the same UTF-16 encoding it was read with.
            using (StreamWriter wrFileWriter = new StreamWriter(m_strTextFileName, false, Encoding.Unicode))
            {
                wrFileWriter.Write(strChangedContent);
            }
        }

        /// <summary>
        /// Adds a new row to a file
        /// </summary>
        /// <param name="strStringDataRow"></param>
        private void addRowsToFile(String strStringDataRow)
        {
            using (StreamWriter wrFileWriter = new StreamWriter(m_strTextFileName, true, Encoding.Unicode))
            {
                // WriteLine adds a line break after the row. If the file did not end with one, the
                // new row joins its last line.
                wrFileWriter.WriteLine(strStringDataRow);
            }
        }
        #endregion
    }
}
