using System.Collections.Generic;
using System.Drawing;

namespace MiveDor.Converter.App.Classes
{
    /// <summary>
    /// State of the last schema comparison, shared by RedgateHelper and the form.
    /// </summary>
    public static class Global
    {
        public static List<SkylineDbDiff> SkylineDiff;
        public static int UpdatesRequired;
        public static bool ShowDifferences;
        public static bool DoUpgrade;

        public class SkylineDbDiff
        {
            public Color Colour;
            public string TableName;
        }
    }
}
