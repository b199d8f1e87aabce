/*
 * Groups a mod's descriptive information, its list of file entries and its location in one object,
 * each given an empty default by the constructor so that none starts as null.
 */
using System;
using System.Collections.Generic;

namespace ModLauncher
{
    class Modification
    {
        private List<FileInformation> m_lfiInformation;
        private ModInformation m_miInformation;
        private string m_strLocation;

        public Modification()
        {
            m_miInformation = new ModInformation();
            m_lfiInformation = new List<FileInformation>();
            m_strLocation = "";
        }

        public ModInformation Information
        {
            set { m_miInformation = value; }
            get { return m_miInformation; }
        }

        public List<FileInformation> FileInformationList
        {
            set { m_lfiInformation = value; }
            // Returns the stored list itself, so callers that add to it change this mod's list.
            get { return m_lfiInformation; }
        }

        public String Location
        {
            set { m_strLocation = value; }
            get { return m_strLocation; }
        }
        

    }
}
