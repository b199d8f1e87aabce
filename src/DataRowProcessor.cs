#region Using directives

using System;
using System.Collections.Generic;
using System.Linq;

#endregion

namespace ModLauncher
{
    class DataRowProcessor
    {
        private List<Datarow>   m_ldrDataRowList;
        /// <summary>
        /// Positions in DataRowList when recorded; a row replaced twice appears twice.
        /// </summary>
        private List<int>   m_iReplacedRowsIndices;
        /// <summary>
        /// Positions of appended rows, taken as Count - 1 right after each Add.
        /// </summary>
        private List<int>   m_iAddedRowsIndices;

        public List<Datarow> DataRowList
        {
            get { return m_ldrDataRowList; }
            // Setting a new list leaves both index lists as they are.
            set { m_ldrDataRowList = value; }
        }
        public List<int> ReplacedRowsIndices
        {
            get { return m_iReplacedRowsIndices; }
        }
        public List<int> AddedRowsIndices
        {
            get { return m_iAddedRowsIndices; }
        }

        #region Constructors

        public DataRowProcessor()
        {
            initialise();
        }

        #endregion

        #region Private Methods

        private void initialise()
        {
            m_ldrDataRowList = new List<Datarow>();
            m_iReplacedRowsIndices = new List<int>();
            m_iAddedRowsIndices = new List<int>();
        }

        /// <summary>
        /// Returns -1 both when no row has the ID and when several do, because Single throws
        /// InvalidOperationException in either case.
        /// </summary>
        private int findRow(string strID)
        {
            int iRowIndex = 0;

            try
            {
                var varIndexedRow = m_ldrDataRowList.Select((Value, Index) => new { Value, Index }).Single(x => x.Value.ID == strID);

                iRowIndex = varIndexedRow.Index;
            }
            catch (InvalidOperationException)
            {
                iRowIndex = -1;
            }

            return iRowIndex;
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Replaces a DataRow with data given by arguments.
        /// </summary>
        /// <param name="ID">ID-Number of the DataRow</param>
        /// <param name="Label">Label of the specified DataRow. Is needed to be sure to replace the correct DataRow.</param>
        /// <param name="ReplacementText">The replacing text as string without any quotation marks or separating symbols.</param>
        /// <returns>If true, it was possible to replace the DataRow. If false, it wasn't possible to replace the DataRow.</returns>
        public bool replaceDataRow(string ID, string Label, string ReplacementText)
        {
            bool bIsRowReplaced = false;

            // Replacement texts shorter than two characters are rejected.
            if (ID.Length < 0 || Label.Length < 0 || ReplacementText.Length < 2)
            {
                return false;
            }
            else
            {
                // Quotes are added here because stored texts keep the quotes of the file, e.g.
                // Text becomes "\"Text\"".
                ReplacementText="\""+ReplacementText+"\"";

                bIsRowReplaced = replace(ID, Label, ReplacementText);
            }
            return bIsRowReplaced;
        }
        /// <summary>
        /// Adds a DataRow within data given by arguments.
        /// </summary>
        /// <param name="ID">ID-Number of the DataRow</param>
        /// <param name="Label">Label of the to be added DataRow. Is needed to be sure to replace the correct DataRow.</param>
        /// <param name="Text">The text as string without any quotation marks or separating symbols.</param>
        /// <returns>If true, it was possible to add the DataRow. If false, it wasn't possible to add the DataRow.</returns>
        public bool addDataRow(string ID, string Label, string Text)
        {
            if (ID.Length < 0 || Label.Length < 0 || Text.Length < 0)
            {
                return false;
            }
            else
            {
                return addDataRowToList(ID, Label, Text);
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Adds a DataRow within data given by arguments.
        /// </summary>
        /// <param name="strID">ID-Number of the DataRow</param>
        /// <param name="strLabel">Label of the to be added DataRow. Is needed to be sure to replace the correct DataRow.</param>
        /// <param name="strTextGerman">German-Text of the to be added DataRow. Should match the strLabel.</param>
        /// <param name="strTextEnglish">English-Text of the to be added DataRow. Defauld-Value is simple ('"') since DataRows in English are often missing.</param>
        /// <param name="strSeparator">Independend separator of the to be added DataRow. Default-Value is pipe or vertical bar ('|').</param>
        /// <returns>If true the adding was successful, if false the target DataRow with the same ID and/or Label is alreay present in the DataRow list.</returns>
        private bool addDataRowToList(string strID, string strLabel, string strTextGerman, string strTextEnglish = "\"'\"", string strSeparator = "|")
        {
            int iIndexDataRowList;

            // Duplicate IDs already in the list also give -1, so a row is appended in that case
            // too.
            iIndexDataRowList = findRow(strID);

            if (iIndexDataRowList <= -1)
            {
                Datarow drBuffer = new Datarow();

                drBuffer.ID = strID;

                // Label and German text get quotes, e.g. ("12","Name","Text") stores "\"Name\""
                // and "\"Text\""; English and separator are stored as given.
                drBuffer.Label = "\"" + strLabel + "\"";


                drBuffer.TextGerman = "\"" + strTextGerman + "\"";
                drBuffer.TextEnglish = strTextEnglish;

                drBuffer.Separator = strSeparator;

                m_ldrDataRowList.Add(drBuffer);
                m_iAddedRowsIndices.Add(m_ldrDataRowList.Count -1);

                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Replaces a DataRow in DataRow list with data given by arguments.
        /// </summary>
        /// <param name="strID">ID-Number of the DataRow</param>
        /// <param name="strLabel">Label of the specified DataRow. Is needed to be sure to replace the correct DataRow.</param>
        /// <param name="strReplacement">The replacing text as string without any quotation marks or separating symbols.</param>
        /// <returns>If true, it was possible to replace the DataRow. If false, it wasn't possible to replace the DataRow.</returns>
        private bool replace(string strID, string strLabel, string strReplacement)
        {
            int iIndexDataRowList;

            iIndexDataRowList = findRow(strID);

            // Stored labels carry quotes, so the argument is quoted before the comparison.
            strLabel = "\"" + strLabel + "\"";

            if (iIndexDataRowList > -1)
            {
                Datarow originDataRow = m_ldrDataRowList[iIndexDataRowList];

                // An ID with a different label is refused, so a row is only replaced when both
                // match.
                if (strLabel == originDataRow.Label)
                {
                    // A new row goes into the slot rather than editing the old one; a Datarow
                    // fetched earlier keeps its old text.
                    Datarow drBuffer = new Datarow();

                    drBuffer.ID = strID;
                    drBuffer.Label = strLabel;


                    drBuffer.TextEnglish = originDataRow.TextEnglish;
                    drBuffer.Separator = originDataRow.Separator;

                    drBuffer.TextGerman = strReplacement;

                    m_ldrDataRowList[iIndexDataRowList] = drBuffer;

                    m_iReplacedRowsIndices.Add(iIndexDataRowList);

                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }
        #endregion
    }
}
