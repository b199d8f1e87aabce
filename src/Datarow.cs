#region Using directives


#endregion

namespace ModLauncher
{
    /// <summary>
    /// This class makes an object of an entry in a data file for StarFuries.
    /// An entry has the form: ID,"Title",Replacement|
    /// </summary>
    public class Datarow
    {
        /// <summary>
        /// Values keep the quotation marks from the data file, e.g. Label "\"Name\"".
        /// </summary>
        public string ID;
        public string Label;
        public string TextGerman;
        public string TextEnglish;
        public string Separator;

        public Datarow Copy()
        {
            // Shallow copy; since all fields are strings, the copy is independent.
            return (Datarow)this.MemberwiseClone();
        }
    }
}
