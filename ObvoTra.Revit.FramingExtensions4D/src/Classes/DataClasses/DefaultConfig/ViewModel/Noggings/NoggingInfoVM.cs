namespace ObvoTra.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.ViewModel.Noggings
{
    /// <summary>
    /// Rule parameters of one nogging row; rows after the first are numbered in roman numerals.
    /// </summary>
    public class NoggingInfoVM : IRuleParameterExtendedProvider
    {
        private static readonly (int Value, string Numeral)[] Numerals =
        {
            (1000, "M"), (900, "CM"), (500, "D"), (400, "CD"), (100, "C"), (90, "XC"),
            (50, "L"), (40, "XL"), (10, "X"), (9, "IX"), (5, "V"), (4, "IV"), (1, "I")
        };

        public NoggingInfoVM(string tag, string groupName, StudType studsType, int index)
        {
            TAG = tag;
            GroupName = groupName;
            StudsType = studsType;
            Index = index;
        }

        public string TAG { get; }
        public string GroupName { get; }
        public StudType StudsType { get; }
        public string DisplayName { get; set; }

        /// <summary>
        /// Position of the row, from 0.
        /// </summary>
        public int Index { get; }

        /// <summary>
        /// The row's number as a caption suffix: nothing for the first row (index 0), " II" for the second,
        /// " III" for the third, and so on.
        /// </summary>
        public static string GetRomanNumberFromIndexSkipFirst(int index)
        {
            if (index <= 0)
            {
                return "";
            }
            var number = index + 1;
            var roman = "";
            foreach (var (value, numeral) in Numerals)
            {
                while (number >= value)
                {
                    roman += numeral;
                    number -= value;
                }
            }
            return " " + roman;
        }
    }
}
