/*
 * A description attribute whose text is built when read: the base description holds a lookup key,
 * and Description wraps the string that Ac.Mui.Localization.GetString returns for that key and the
 * default value in the stored prefix and postfix.
 */
using System.ComponentModel;

namespace ObvoTra.SplitExtentions.HelperClasses
{
    public class LocalizedAttributeSplitExtensions : DescriptionAttribute
    {
        private string _defaultValue;
        private string _postfix;
        private string _prefix;

        public LocalizedAttributeSplitExtensions(string displayNameKey, string defaultValue, string prefix, string postfix)
            : base(displayNameKey)
        {
            _defaultValue = defaultValue;
            _prefix = prefix;
            _postfix = postfix;
        }

        /// <summary>
        /// Empty prefix and postfix make Description return only the looked-up text.
        /// </summary>
        public LocalizedAttributeSplitExtensions(string displayNameKey, string defaultValue)
        : this(displayNameKey, defaultValue, "", "")
        { }

        public override string Description
        {
            get
            {
                // 將 _prefix 和 _postfix 加到本地化字符串的前後
                return _prefix + Ac.Mui.Localization.GetString(DescriptionValue, _defaultValue) + _postfix;
            }
        }
    }

}
